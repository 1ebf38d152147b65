/*
 * Holds a text label and an integer value, set only through write-only properties.
 */
namespace LotteryBox.Agents
{
    public class ComboBoxItem
    {
        string text;
        int data;

        public string Text { set { text = value; } }
        public int Data { set { data = value; } }
    }
}
