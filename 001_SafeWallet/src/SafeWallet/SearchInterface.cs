/*
 * Searches every wallet's folder tree for cards whose title, field names, field values or note
 * contents contain a query, and keeps the hits in an ordered list with a movable selection cursor.
 * Search clears earlier results, rejects short queries and then walks each wallet recursively,
 * building a backslash-separated path from captions. Which texts are compared, and whether case
 * matters, come from bit flags in the shared settings' search state, which are read again on every
 * check. The selection methods move only over the results of the latest Search, and ClearQuery or
 * a new Search resets the selection to none.
 */
using System;
using System.Collections.Generic;

namespace SafeWallet
{
    /// <summary>
    /// Pairs a matched card with the path of the folder that holds it, so a card directly in a
    /// wallet gets just the wallet caption.
    /// </summary>
    public class CSearchResultItem
    {
        CCard m_Card;
        string m_Path = string.Empty;

        public CSearchResultItem(CCard lCard, string lPath)
        {
            m_Card = lCard;
            m_Path = lPath;
        }

        public CCard Card
        {
            get { return m_Card; }
        }

        public string Path
        {
            get { return m_Path; }
        }
    }

    public class CSearchInterface
    {
        /// <summary>
        /// Hits in traversal order: wallets in the data manager's key order, then each folder's
        /// children depth-first.
        /// </summary>
        public LinkedList<CSearchResultItem> m_SearchResults = new LinkedList<CSearchResultItem>();
        /// <summary>
        /// Null means no card is selected.
        /// </summary>
        LinkedListNode<CSearchResultItem> m_SelectedResult;
        string m_Query;

        public string Query
        {
            get { return m_Query; }
        }

        public bool Search(String strSearch, DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel)
        {
            // Stored before the length check, so Query returns even a rejected query.
            m_Query = strSearch;

            ClearQuery();

            if (strSearch.Length < 3)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Search critiria must be at least 3 characters long.", "Search Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            foreach(CWallet wallet in CDataManager.GetDataManager().m_wallets.Keys)
            {
                SearchFolder(wallet, wallet.Caption, m_Query);
            }
            return true;
        }

        public void ClearQuery()
        {
            m_SelectedResult = null;
            m_SearchResults.Clear();
        }

        public CCard GetSelectedCard()
        {
            if (m_SelectedResult != null)
                return m_SelectedResult.Value.Card;

            return null;
        }

        public void SetSelectedCard(CCard Card)
        {
            m_SelectedResult = m_SearchResults.First;

            while (m_SelectedResult != null)
            {
                // The casts force reference identity, bypassing any overloaded equality, so only
                // the same card instance matches; with duplicates the first one wins.
                if ((object)m_SelectedResult.Value.Card == (object)Card)
                    return;

                // If the card is never found the loop ends with the selection null, which clears
                // it.
                m_SelectedResult = m_SelectedResult.Next;
            }
        }

        public bool SelecteNextCard()
        {
            if (m_SelectedResult != null)
            {
                // At the last result the selection stays put and false is returned; with no
                // selection nothing moves, so SetSelectedCard must come first.
                if (m_SelectedResult.Next == null)
                    return false;

                m_SelectedResult = m_SelectedResult.Next;

                return true;
            }

            return false;
        }

        public bool SelectePrevCard()
        {
            if (m_SelectedResult != null)
            {
                // Mirrors the next-card case: at the first result, or with no selection, it
                // returns false.
                if (m_SelectedResult.Previous == null)
                    return false;

                m_SelectedResult = m_SelectedResult.Previous;

                return true;
            }

            return false;
        }

        void SearchFolder(CFolder Folder, String Path, String strSearch)
        {
            // Children that are neither folders nor cards are skipped.
            foreach (CSyncObject ChildObject in Folder.ChildObjects)
            {
                switch (ChildObject.ObjectType)
                {
                    case CFileObject.EFileObjectType.botFolder:
                        // Nested folders extend the path, e.g. wallet "Home" with folder "Bank"
                        // gives "Home\Bank" for the cards inside.
                        SearchFolder((CFolder)ChildObject, Path + "\\" + ((CFolder)ChildObject).Caption, strSearch);
                        break;
                    case CFileObject.EFileObjectType.botCard:
                        SearchCard((CCard)ChildObject, Path, strSearch);
                        break;
                }
            }
        }

        /// <summary>
        /// Lowercasing the query and each searched text gives a case-insensitive match unless the
        /// match-case flag (sfMatchCase) is set.
        /// </summary>
        void SearchCard(CCard Card, String Path, String strSearch)
        {
            String lSearch = sMatchCase() ? strSearch : strSearch.ToLower();

            if (IsCardApplyCritiria(Card, lSearch))
            {
                // Each card is added at most once, since the criteria check returns on the first
                // match.
                m_SearchResults.AddLast(new CSearchResultItem(Card, Path));
            }
        }

        bool IsCardApplyCritiria(CCard Card, String SearchCritiria)
        {
            String lStrSearch = "";

            // Title first, then each property's name, value or note text; the first match ends the
            // check. Example: query "Pin" without match case becomes "pin", and the title "Bank
            // PIN" lowers to "bank pin", so it matches.
            if (sSearchCardTitles())
            {
                lStrSearch = sMatchCase() ? Card.Caption : Card.Caption.ToLower();

                if (lStrSearch.Contains(SearchCritiria))
                    return true;
            }

            // Skips walking the properties when none of the three property flags is set.
            if (sSearchFieldNames() || sSearchFieldValues() || sSearchNoteContent())
            {
                foreach (CCardProperty Property in Card.Properties)
                {
                    if (sSearchFieldNames())
                    {
                        lStrSearch = sMatchCase() ? Property.Caption : Property.Caption.ToLower();

                        if (lStrSearch.Contains(SearchCritiria))
                            return true;
                    }

                    // A note property is matched only under the note-content flag
                    // (sfSearchNoteContent), never under the field-value flag (sfSearchFieldValues).
                    if (sSearchFieldValues() && Property.ObjectType != CFileObject.EFileObjectType.botCpNote)
                    {
                        lStrSearch = sMatchCase() ? Property.Value : Property.Value.ToLower();

                        if (lStrSearch.Contains(SearchCritiria))
                            return true;
                    }

                    if (sSearchNoteContent() && Property.ObjectType == CFileObject.EFileObjectType.botCpNote)
                    {
                        lStrSearch = sMatchCase() ? Property.Value : Property.Value.ToLower();

                        if (lStrSearch.Contains(SearchCritiria))
                            return true;
                    }
                }
            }

            return false;
        }

        public bool sMatchCase()
        {
            // Each flag accessor tests one bit of the search state, and any nonzero result means
            // the flag is on.
            return (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfMatchCase) != 0;
        }

        public bool sSearchCardTitles()
        {
            return (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchCardTitles) != 0;
        }

        public bool sSearchFieldNames()
        {
            return (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchFieldNames) != 0;
        }

        public bool sSearchFieldValues()
        {
            return (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchFieldValues) != 0;
        }

        public bool sSearchNoteContent()
        {
            return (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchNoteContent) != 0;
        }
    }
}
