/*
 * Plain holder pairing a Value string with its display Text.
 */
namespace SyviDex
{
    public class WeekdayItem
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }
}
