/*
 * Holds a value and a text, both untyped objects that stay null unless given.
 */
namespace zenbetec.winx
{
    public class CListItem
    {
        /// <summary>
        /// The value comes first and the text second, and both default to null.
        /// </summary>
        public CListItem(object oValue = null, object oText = null)
        {
            Text = oText;
            Value = oValue;
        }

        private object m_text;
        public object Text { get => m_text; set => m_text = value; }
        private object m_value;
        public object Value { get => m_value; set => m_value = value; }

    }
}
