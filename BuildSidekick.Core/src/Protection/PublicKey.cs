using System;
using System.Security.Cryptography;

namespace BuildSidekick.Protection
{
	/// <summary>
	/// Public key.
	/// </summary>
	[Serializable()]
	public class PublicKey
	{
		/// <summary>
		/// Big-endian byte arrays as used by RSAParameters; License.Verify imports both, so neither
		/// may be null.
		/// </summary>
		private byte[] _exponent;
		private byte[] _modulus;

		/// <summary>
		/// Gets or sets the modulus.
		/// </summary>
		/// <value>The modulus.</value>
		public byte[] Modulus
		{
			get {return _modulus;}
			set {_modulus = value;}
		}

		/// <summary>
		/// Gets or sets the exponent.
		/// </summary>
		/// <value>The exponent.</value>
		public byte[] Exponent
		{
			get {return _exponent;}
			set {_exponent = value;}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PublicKey"/> class.
		/// </summary>
		public PublicKey()
		{
			_modulus = _exponent = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PublicKey"/> class.
		/// </summary>
		/// <param name="modulus">The modulus.</param>
		/// <param name="exponent">The exponent.</param>
		public PublicKey(byte[] modulus, byte[] exponent)
		{
			_modulus = modulus;
			_exponent = exponent;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PublicKey"/> class.
		/// </summary>
		/// <param name="rsaParameters">The RSA parameters.</param>
		public PublicKey(RSAParameters rsaParameters)
		{
			// Copies only the public half, so it is fine to build this from parameters exported
			// with or without private data.
			_modulus = rsaParameters.Modulus;
			_exponent = rsaParameters.Exponent;
		}
	}
}
