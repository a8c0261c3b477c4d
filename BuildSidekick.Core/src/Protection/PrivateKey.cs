using System;
using System.Security.Cryptography;

namespace BuildSidekick.Protection
{
	/// <summary>
	/// Private key.
	/// </summary>
	[Serializable]
	public class PrivateKey
	{
		/// <summary>
		/// All parts start null and must be filled from one RSA key pair; License.Decrypt imports
		/// them as a set.
		/// </summary>
		private byte[] _d = null;
		private byte[] _dp = null;
		private byte[] _dq = null;
		private byte[] _inverseQ = null;
		private byte[] _p = null;
		private byte[] _q = null;

		/// <summary>
		///The Q property contains the second factor of the Modulus property's value.
		/// </summary>
		public byte[] Q
		{
			get { return _q; }
			set { _q = value; }
		}

		/// <summary>
		///The P property contains the first factor of the Modulus property's value.
		/// </summary>
		public byte[] P
		{
			get { return _p; }
			set { _p = value; }
		}

		/// <summary>
		///The InverseQ property contains the inverse of the Q property's value.
		/// </summary>
		public byte[] InverseQ
		{
			get { return _inverseQ; }
			set { _inverseQ = value; }
		}

		/// <summary>
		///The DQ property contains a CRT exponent (Q property's value).
		/// </summary>
		public byte[] DQ
		{
			get { return _dq; }
			set { _dq = value; }
		}

		/// <summary>
		///The DP property contains a CRT exponent (P property's value).
		/// </summary>
		public byte[] DP
		{
			get { return _dp; }
			set { _dp = value; }
		}

		/// <summary>
		///The D property contains the private exponent.
		/// </summary>
		public byte[] D
		{
			get { return _d; }
			set { _d = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrivateKey"/> class.
		/// </summary>
		public PrivateKey()
		{
			this._d = this._dp = this._dq = this._inverseQ = this._p = this._q = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrivateKey"/> class.
		/// </summary>
		/// <param name="d">The d.</param>
		/// <param name="dp">The dp.</param>
		/// <param name="dq">The dq.</param>
		/// <param name="inverseQ">The inverse Q.</param>
		/// <param name="p">The p.</param>
		/// <param name="q">The q.</param>
		public PrivateKey(byte[] d, byte[] dp, byte[] dq, byte[] inverseQ, byte[] p, byte[] q)
		{
			_d = d;
			_dp = dp;
			_dq = dq;
			_inverseQ = inverseQ;
			_p = p;
			_q = q;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrivateKey"/> class.
		/// </summary>
		/// <param name="rsaParameters">The RSA parameters.</param>
		public PrivateKey(RSAParameters rsaParameters)
		{
			// Copies the array references from the parameters without duplicating the bytes, so
			// later changes to those arrays show through here.
			_d = rsaParameters.D;
			_dp = rsaParameters.DP;
			_dq = rsaParameters.DQ;
			_inverseQ = rsaParameters.InverseQ;
			_p = rsaParameters.P;
			_q = rsaParameters.Q;
		}
	}
}
