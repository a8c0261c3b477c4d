using System;
using System.Security.Cryptography;
using System.Text;

namespace BuildSidekick.Protection
{
	/// <summary>
	/// Manages license data and digital signature.
	/// </summary>
	[Serializable]
	public class License
	{
		/// <summary>
		/// Key size in bits passed to the provider; ImportParameters then replaces the generated
		/// key, so the imported modulus sets the real size.
		/// </summary>
		private const int cKeyLength = 2048;
		
		/// <summary>
		/// Gets or sets the license data.
		/// </summary>
		/// <value>The license data.</value>
		public string Data { get; set; }
		
		/// <summary>
		/// Gets or sets the digital signature.
		/// </summary>
		/// <value>The digital signature.</value>
		public string Signature { get; set; }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="License"/> class.
		/// </summary>
		public License()
		{
			this.Data = this.Signature = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="License"/> class.
		/// </summary>
		/// <param name="data">The license data.</param>
		/// <param name="signature">The digital signature.</param>
		public License(string data, string signature)
		{
			this.Data = data;
			this.Signature = signature;
		}

		/// <summary>
		/// Verifies the license data with specified certificate.
		/// </summary>
		/// <param name="cert">The certificate.</param>
		/// <returns><c>true</c> if the signature matches the license data.</returns>
		public bool Verify(Certificate cert)
		{
			// Data and Signature must be valid Base64; null or malformed text throws here before
			// any key is used.
			byte[] data      = Convert.FromBase64String(this.Data);
			byte[] signature = Convert.FromBase64String(this.Signature);
			
			// Only the public modulus and exponent are imported, so this provider can verify but
			// not decrypt.
			RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(cKeyLength);

			RSAParameters rsaParameters = new RSAParameters();
			
			// exchange public key
			rsaParameters.Modulus = cert.PublicKey.Modulus;
			rsaParameters.Exponent = cert.PublicKey.Exponent;
			rsaCryptoServiceProvider.ImportParameters(rsaParameters);

			// compare signatures
			return rsaCryptoServiceProvider.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
		}

		/// <summary>
		/// Decrypts Data with the full key pair; the certificate must carry both the private and
		/// the public parts.
		/// </summary>
		public string Decrypt(Certificate cert)
		{
			byte[] data      = Convert.FromBase64String(this.Data);
			
			// all signed files are ASCII
			RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(cKeyLength);

			RSAParameters rsaParameters = new RSAParameters();
			
			// exchange private key
			rsaParameters.D        = cert.PrivateKey.D;
			rsaParameters.DP       = cert.PrivateKey.DP;
			rsaParameters.DQ       = cert.PrivateKey.DQ;
			rsaParameters.InverseQ = cert.PrivateKey.InverseQ;
			rsaParameters.P        = cert.PrivateKey.P;
			rsaParameters.Q        = cert.PrivateKey.Q;

			// exchange public key
			rsaParameters.Modulus  = cert.PublicKey.Modulus;
			rsaParameters.Exponent = cert.PublicKey.Exponent;
			rsaCryptoServiceProvider.ImportParameters(rsaParameters);

			// decrypt data
			byte[] originalData = rsaCryptoServiceProvider.Decrypt(data, false);
			// Bytes above 127 become '?', so only ASCII plain text survives the round trip.
			return Encoding.ASCII.GetString(originalData);
		}
	}
}
