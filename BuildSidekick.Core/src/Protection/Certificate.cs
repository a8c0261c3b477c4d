using System;
using System.Security.Cryptography;

namespace BuildSidekick.Protection
{
	/// <summary>
	/// Contains reference to public and private key.
	/// </summary>
	[Serializable]
	public class Certificate
	{
		/// <summary>
		/// Both keys start null; License.Verify needs only the public key, License.Decrypt needs
		/// both.
		/// </summary>
		private PublicKey _publicKey;
		private PrivateKey _privateKey;

		/// <summary>
		/// Gets or sets the private key stored in this certificate.
		/// </summary>
		public PrivateKey PrivateKey
		{
			get {return _privateKey;}
			set {_privateKey = value;}
		}

		/// <summary>
		/// Gets or sets the public key stored in this certificate.
		/// </summary>
		public PublicKey PublicKey
		{
			get {return _publicKey;}
			set {_publicKey = value;}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Certificate"/> class.
		/// </summary>
		public Certificate()
		{
			// An empty certificate holds no keys, so either License method throws when given it
			// before the keys are set.
			_privateKey = null;
			_publicKey = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Certificate"/> class.
		/// </summary>
		/// <param name="publicKey">The public key.</param>
		/// <param name="privateKey">The private key.</param>
		public Certificate(PublicKey publicKey, PrivateKey privateKey)
		{
			_publicKey = publicKey;
			_privateKey = privateKey;
		}
	}
}
