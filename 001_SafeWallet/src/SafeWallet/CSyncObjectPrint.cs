/*
 * Prints a card on one or more pages: first its path and caption in bold, then each property's
 * caption with its value. OnBeginPrint creates the fonts, works out the printable rectangle and
 * resets the progress fields. The print framework then calls OnPrintPage once per page, and each
 * call resumes from that saved progress. Whenever the next line would not fit, the call sets
 * HasMorePages and returns. GetClosestSpace shortens each measured line so that it ends at a word
 * boundary.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace SafeWallet
{
    class CSyncObjectPrint : System.Drawing.Printing.PrintDocument
    {
        CCard           m_Card;
        string          m_CardPath;

        Font            m_FontRegular;
        Font            m_FontBold;

        int             printHeight;
        int             printWidth;
        RectangleF      printArea;

        StringFormat    printFormat;

        /// <summary>
        /// Progress is kept between OnPrintPage calls. printingStage is 0 while the title prints
        /// and n for the nth property. iChar is the offset within the string being printed.
        /// printingValue is true once a property's caption is finished.
        /// </summary>
        int             printingStage;
        int             iChar;
        bool            printingValue;

        public CSyncObjectPrint(CCard Card, string CardPath)
        {
            m_Card      = Card;
            m_CardPath  = CardPath;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            m_FontRegular   = new Font("Verdana", 10, FontStyle.Regular);
            m_FontBold      = new Font("Verdana", 10, FontStyle.Bold);

            printHeight     = DefaultPageSettings.PaperSize.Height - DefaultPageSettings.Margins.Top   - DefaultPageSettings.Margins.Bottom;
            printWidth      = DefaultPageSettings.PaperSize.Width  - DefaultPageSettings.Margins.Left  - DefaultPageSettings.Margins.Right;
            int left        = DefaultPageSettings.Margins.Left;
            int top         = DefaultPageSettings.Margins.Top;

            // For landscape pages, this XOR sequence swaps the printable height and width without
            // a temporary; for example, height 1000 and width 800 become height 800 and width
            // 1000.
            if (DefaultPageSettings.Landscape)
            {
                printHeight ^= printWidth;
                printWidth  ^= printHeight;
                printHeight ^= printWidth;
            }

            printArea       = new RectangleF(left, top, printWidth, printHeight);
            printFormat     = new StringFormat(StringFormatFlags.LineLimit);
            printingStage   = 0;

            iChar           = 0;
            printingValue   = false;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            float           yPos = printArea.Top;

            int             charactersOnPage;
            int             linesPerPage;
            string          remainingParagraph;

            string          title;

            #region Print Card Title
            title               = m_CardPath + " : " + m_Card.Caption;
            while(iChar < title.Length && printingStage == 0)
            {
                remainingParagraph  = title.Substring(iChar);
                while (remainingParagraph.Length > 0 && remainingParagraph[0] == ' ')
                {
                    remainingParagraph  = remainingParagraph.Substring(1);
                    iChar++;
                }
                // The yPos > Top test means at least one line is drawn on a fresh page, even if a
                // line is taller than the whole area.
                if (yPos + m_FontRegular.Height > printArea.Bottom && yPos > printArea.Top)
                {
                    e.HasMorePages = true;
                    return;
                }
                // The layout box is one line tall and the format has LineLimit, so
                // charactersOnPage counts only what fits on one line.
                e.Graphics.MeasureString(remainingParagraph, m_FontBold, new SizeF(printWidth, m_FontRegular.Height), printFormat, out charactersOnPage, out linesPerPage);
                charactersOnPage    = this.GetClosestSpace(remainingParagraph, charactersOnPage);

                    e.Graphics.DrawString(remainingParagraph.Substring(0, charactersOnPage), m_FontBold, Brushes.Black,
                                                        printArea.Left, yPos);

                iChar               += charactersOnPage;
                yPos                += m_FontRegular.Height;
            }
            #endregion

            // The gap is added only when the title finished on this page; a later page that
            // resumes at a property gets no gap.
            if (printingStage == 0)
                yPos    += (m_FontRegular.Height * 2);
            float captionWidth;
            int stage = 0;

            #region Print Card Properties
            foreach (CCardProperty Property in m_Card.Properties)
            {

                // stage numbers properties from 1. Properties below printingStage were completed
                // on earlier pages. A higher stage starts a new property, so its offset and
                // caption/value flag are reset. An equal stage resumes the property that was cut
                // off.
                stage++;
                if (stage < printingStage)
                    continue;
                if (stage > printingStage)
                {
                    printingStage = stage;
                    iChar       = 0;
                    printingValue = false;
                }
                captionWidth   = 0;
                #region print caption
                while (!printingValue && iChar < Property.Caption.Length)
                {
                    remainingParagraph  = Property.Caption.Substring(iChar);
                    while (remainingParagraph.Length > 0 && remainingParagraph[0] == ' ')
                    {
                        remainingParagraph  = remainingParagraph.Substring(1);
                        iChar++;
                    }
                    if (yPos + m_FontRegular.Height > printArea.Bottom && yPos > printArea.Top)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    SizeF captionSize   = e.Graphics.MeasureString(remainingParagraph, m_FontBold, new SizeF(printWidth, m_FontRegular.Height), printFormat, out charactersOnPage, out linesPerPage);
                    charactersOnPage    = this.GetClosestSpace(remainingParagraph, charactersOnPage);

                    e.Graphics.DrawString(remainingParagraph.Substring(0, charactersOnPage), m_FontBold, Brushes.Black,
                                                        printArea.Left, yPos);

                    iChar       += charactersOnPage;
                    // If the caption wrapped, move down a line. If it ended on this line, the
                    // value starts on the same line, 6 units to the right of the caption.
                    if (charactersOnPage < remainingParagraph.Length)
                        yPos        += m_FontRegular.Height;
                    else captionWidth = captionSize.Width + 6;            
                }
                #endregion

                #region print value
                // Once the caption is exhausted, switch to the value and restart the offset at its
                // first character.
                if (!printingValue)
                {
                    printingValue = true;
                    iChar       = 0;
                }

                while (iChar < Property.Value.Length)
                {
                    remainingParagraph  = Property.Value.Substring(iChar);
                    while (remainingParagraph.Length > 0 && remainingParagraph[0] == ' ')
                    {
                        remainingParagraph  = remainingParagraph.Substring(1);
                        iChar++;
                    }
                    if (yPos + m_FontRegular.Height > printArea.Bottom && yPos > printArea.Top)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    SizeF valueSize     = e.Graphics.MeasureString(remainingParagraph, m_FontRegular, new SizeF(printWidth-captionWidth, m_FontRegular.Height), printFormat, out charactersOnPage, out linesPerPage);
                    charactersOnPage    = this.GetClosestSpace(remainingParagraph, charactersOnPage);

                    e.Graphics.DrawString(remainingParagraph.Substring(0, charactersOnPage), m_FontRegular, Brushes.Black,
                                                        printArea.Left+captionWidth, yPos);
                    // Only the first value line sits beside the caption. Later value lines start
                    // at the left margin and use the full width.
                    captionWidth       = 0;
                    if(charactersOnPage <= remainingParagraph.Length)
                    {
                        iChar       += charactersOnPage;
                        yPos        += m_FontRegular.Height;
                    }
                }
                #endregion

                // Adds a small fixed gap between properties.
                yPos += 8;
            }
            #endregion
        }

        /// <summary>
        /// Cuts the fitted length back to the last space. For example, with "hello world foo" and
        /// 13 characters fitting, the chunk is "hello world f", so it returns 11. The next line
        /// then begins " foo", and the caller strips that leading space. With no usable space, it
        /// keeps the measured length, and never less than 1.
        /// </summary>
        private int GetClosestSpace(string remainingParagraph, int cLinePrintChars)
        {
            if (cLinePrintChars >= remainingParagraph.Length)
                return cLinePrintChars;

            string chunk        = remainingParagraph.Substring(0, cLinePrintChars);
            int lastIndexOfSpace = chunk.LastIndexOf(' ');

            if (lastIndexOfSpace <= 0)
                return Math.Max(cLinePrintChars, 1);

            return lastIndexOfSpace;
        }

        /// <summary>
        /// Returns true and leaves yPos unchanged.
        /// </summary>
        bool PrintCardTitle(ref float yPos)
        {
            return true;
        }

        /// <summary>
        /// Moves Top down by cLines plus one line heights and reports whether Bottom was reached;
        /// with cLines 2 and a line height of 16, Top grows by 48.
        /// </summary>
        bool UpdatePrintingPositionTracker(ref float Top, float Bottom, int cLines)
        {
            Top += (cLines + 1) * m_FontRegular.Height;
            return (Top >= Bottom);
        }
    }
}
