/*
 * Keeps a small set of synchronisation options with defaults in private fields, each behind a
 * get/set property that does no checking. It is marked [Serializable] so formatter serialization
 * can persist it by its fields.
 */
using System;

namespace SafeWallet.SyncManager
{
    [Serializable]
    public class CSCSettingsStore
    {
        /// <summary>
        /// All four int fields in this class start at 1, and their setters accept any int.
        /// </summary>
        private int m_DisplayFirstTimeSyncConfigureMsg = 1;
        private int m_DisplaySuccessfulSyncMsg = 1;
        private int m_DisplayMissingBonjourMsg = 1;
        /// <summary>
        /// Starts as string.Empty rather than null; the setter stores any value, null included.
        /// </summary>
        private string m_LastUsedSyncKey = string.Empty;
        private int m_AndroidSyncMode = 1;

        public CSCSettingsStore()
        {
        }

        public int DisplayFirstTimeSyncConfigureMsg
        {
            get
            {
                return m_DisplayFirstTimeSyncConfigureMsg;
            }
            set
            {
                m_DisplayFirstTimeSyncConfigureMsg = value;
            }
        }
        public int DisplaySuccessfulSyncMsg
        {
            get
            {
                return m_DisplaySuccessfulSyncMsg;
            }
            set
            {
                m_DisplaySuccessfulSyncMsg = value;
            }
        }
        public int DisplayMissingBonjourMsg
        {
            get
            {
                return m_DisplayMissingBonjourMsg;
            }
            set
            {
                m_DisplayMissingBonjourMsg = value;
            }
        }
        public string LastUsedSyncKey
        {
            get
            {
                return m_LastUsedSyncKey;
            }
            set
            {
                m_LastUsedSyncKey = value;
            }
        }
        public int AndroidSyncMode
        {
            get
            {
                return m_AndroidSyncMode;
            }
            set
            {
                m_AndroidSyncMode = value;
            }
        }
    }
}
