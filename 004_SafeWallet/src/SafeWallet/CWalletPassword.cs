using System;
using System.Security.Cryptography;
using System.Text;

namespace SafeWallet
{
    public class CWalletPassword
    {
        //wallet ciphering key is used for encripting/decripting objects
        private byte[] m_CipherKey;
        public byte[] CipherKey
        {
            get { return m_CipherKey; }
            set { m_CipherKey = value; }
        }

        private byte[] m_Salt;
        public byte[] Salt
        {
            get { return m_Salt; }
        }

        //this one is generated on the password salt, and used for encrypting wallet cipher key
        private byte[] m_PswdSalt;
        public byte[] PswdSalt
        {
            get { return m_PswdSalt; }
        }

        public CWalletPassword(byte[] lSalt)
        {
            //Get some random salt
            m_Salt = lSalt;
            if (m_Salt == null)
            {
                m_Salt = new byte[16];
                RNGCryptoServiceProvider rngServiceProvider = new RNGCryptoServiceProvider();
                rngServiceProvider.GetBytes(m_Salt);
            }
        }

        public byte[] SetPswdSalt(string UserPassword, bool isCustomTemplatesWallet)
        {
            if (UserPassword != null)
            {
                //Convert from string to byte[]
                byte[] plainBytes = System.Text.Encoding.BigEndianUnicode.GetBytes(UserPassword);
                // This is where the Derivation function is called
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(plainBytes, Salt, 10);

                //Get the primary key, which will be used to encript cardWalletPassword.CipherKey
                m_PswdSalt = deriveBytes.GetBytes(32);

                //generate, but do not save new wallet key! will be randomly generated!
                if (m_CipherKey == null)
                {
                    m_CipherKey = new byte[32];
                    if (!isCustomTemplatesWallet)
                    {
                        RNGCryptoServiceProvider rngServiceProvider = new RNGCryptoServiceProvider();
                        rngServiceProvider.GetBytes(m_CipherKey);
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
    }
}
