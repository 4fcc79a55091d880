/*
 * Maps names to text sizes in a dictionary, with a copy constructor that fills a separate
 * dictionary.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting {
    public class TextSizeSet {
        private Dictionary<string, double> m_NameTextSizes;

        public TextSizeSet() {
            NameTextSizes = new Dictionary<string, double>();
        }
        /// <summary>
        /// Chaining to this() creates the target dictionary before DictionaryUtil.Copy receives it.
        /// </summary>
        public TextSizeSet(TextSizeSet tss) : this() {
            Lemonade.DictionaryUtil.Copy(tss.NameTextSizes, NameTextSizes);
        }

        public Dictionary<string, double> NameTextSizes {
            get { return m_NameTextSizes; }
            set { m_NameTextSizes = value; }
        }
    }
}
