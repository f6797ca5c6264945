/*
 * Holds display text with any attached value; ToString returns Text for list display.
 */
namespace MultiLanguage
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
