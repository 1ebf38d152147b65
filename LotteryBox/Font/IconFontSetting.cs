/*
 * Holds icon font sizes: IconFontSettingItem stores a size and a smaller size through write-only
 * properties, and IconFontSetting has only an empty constructor.
 */
namespace LotteryBox.Font
{
    public class IconFontSetting
    {
        public IconFontSetting()
        {
        }
    }
    public class IconFontSettingItem
    {
        private int _Size, _SmallerSize;
        public int Size
        {
            set
            {
                _Size = value;
            }
        }
        public int SmallerSize
        {
            set
            {
                _SmallerSize = value;
            }
        }
    }
}
