/*
 * Pairs a display string with any attached object so one list entry carries both.
 */
namespace garnotro.Forms
{
    public class ComboBoxTagItem
    {
        public string Text;
        public object Tag;

        public ComboBoxTagItem(string Text, object Tag)
        {
            this.Text = Text;
            this.Tag = Tag;
        }

        /// <summary>
        /// Controls that render items via ToString show Text instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
