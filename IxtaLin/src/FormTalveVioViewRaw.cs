/*
 * Opens the raw file viewer of RALMENEX.Utility on a chosen file. FormRawFile already is that
 * viewer; this class only keeps the name and the call FormMain's File Manager uses, and shows the
 * viewer modeless, because FormMain does nothing after ShowFile.
 */
using RALMENEX.Utility.Files;

namespace IxtaLin
{
    public class FormTalveVioViewRaw
    {
        /// <summary>
        /// Shows rawPath in a new, modeless raw file viewer.
        /// </summary>
        public void ShowFile(string rawPath)
        {
            new FormRawFile(rawPath).Show();
        }
    }
}
