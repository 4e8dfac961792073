/*
 * Holds the settings of a text search: the pattern, direction, whole-word and case flags, plus an
 * observable list of past entries. A new instance is an empty, forward, case-insensitive search
 * that does not require whole words.
 */
namespace QuataVik.SME.Core.UI.Report
{
    public class AsFindInfo
    {
        public System.Collections.ObjectModel.ObservableCollection<string> History;

        public AsFindInfo()
        {
            Pattern = "";
            SearchDirection = FindDirection.Forward;
            WholeWord = false;
            IgnoreCase = true;

            History = new System.Collections.ObjectModel.ObservableCollection<string>();
        }

        public string Pattern { get; set; }

        public FindDirection SearchDirection { get; set; }

        public bool WholeWord { get; set; }

        public bool IgnoreCase { get; set; }
    }
}
