using System;
using System.Text;
using System.Security.Cryptography;

namespace SafeWallet
{
    /// <summary>
    /// This class holds all the meaningful information for a wallet's username
    /// and password (encryption phrase). When one is needed for creation it initializes itself
    /// and gives the necessary information when asked to.
    /// As we don't allow multiple usernames/accounts in the wallets this class models a wallet
    /// user.    
    /// </summary>
    public class CWalletPassword 
    {
        #region Private Variables
        private byte[] m_CipherKey;
        private byte[] m_Salt;
        private byte[] m_PswdSalt;

        #endregion
      
        #region Public Getters and Setters
        public byte[] CipherKey
        {
            get { return m_CipherKey; }
            set { m_CipherKey = value; }
        }
            
        public byte[] Salt
        {
            get { return m_Salt; }
        }

        public byte[] PswdSalt
        {
            get { return m_PswdSalt; }
        }

        #endregion

        #region Constructors
        public CWalletPassword(byte[] lSalt)
        {
            m_Salt = lSalt;
            if (m_Salt == null) 
            {
                m_Salt = new byte[16];
                RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
                rngCsp.GetBytes(m_Salt); //fill salt with random bytes
            }
        }

        /// <summary>
        /// On a new wallet we set the password, thus generating a random cipher key
        /// </summary>
        public byte[] SetPswdSalt(String UserPassword, Boolean isCustomTemplatesWallet)
        {
            if (UserPassword != null)
            {
                byte[] pswdBytes = System.Text.Encoding.BigEndianUnicode.GetBytes(UserPassword);
                Rfc2898DeriveBytes pbkdf2FromPwd = new Rfc2898DeriveBytes(pswdBytes, this.Salt, 10);
                m_PswdSalt = pbkdf2FromPwd.GetBytes(32); //256bits cipher

                if (m_CipherKey == null) //if not set (new Wallet) fill up the password
                {
                    m_CipherKey = new byte[32];
                    if (!isCustomTemplatesWallet)
                    {
                        RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
                        rngCsp.GetBytes(m_CipherKey); //fill CipherKey with random bytes
                    }
                }

                return m_PswdSalt;
            }
            return null;
        }

        public byte[] SetPswdSalt(byte[] pswdSalt)
        {
            m_PswdSalt = pswdSalt;
            return m_PswdSalt;
        }
        #endregion
    }
}
