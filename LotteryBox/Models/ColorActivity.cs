using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// A color of the custom game palette: its name, its hex value, and whether it is the palette's last color
    /// </summary>
    public class ColorActivity
    {
        public string ColorName { get; set; }

        public string BackgroundColor { get; set; }

        public bool LastSelected { get; set; }
    }

    /// <summary>
    /// The custom game palette: the themes of AddCustomGamePageViewModel, the last one closing the list
    /// </summary>
    public static class Palettes
    {
        /// <summary>
        /// List order is display order; Cherry, the only entry with LastSelected, closes the list
        /// and should stay last.
        /// </summary>
        public static List<ColorActivity> Colors { get; } = new List<ColorActivity>
        {
            new ColorActivity { ColorName = "Gold", BackgroundColor = "#FFC01C" },
            new ColorActivity { ColorName = "Red", BackgroundColor = "#FF4F4F" },
            new ColorActivity { ColorName = "Ocean", BackgroundColor = "#10656C" },
            new ColorActivity { ColorName = "Violet", BackgroundColor = "#7B4FB3" },
            new ColorActivity { ColorName = "LightBlue", BackgroundColor = "#2C8FC8" },
            new ColorActivity { ColorName = "DarkBlue", BackgroundColor = "#24408E" },
            new ColorActivity { ColorName = "Royal", BackgroundColor = "#1E4D6D" },
            new ColorActivity { ColorName = "Green", BackgroundColor = "#3E8E41" },
            new ColorActivity { ColorName = "Protea", BackgroundColor = "#D40F4D" },
            new ColorActivity { ColorName = "Pink", BackgroundColor = "#F06292" },
            new ColorActivity { ColorName = "Cherry", BackgroundColor = "#9B111E", LastSelected = true }
        };

        /// <summary>The palette color with the given hex value or name (upper case), null when none</summary>
        public static ColorActivity GetPaletteColorByHex(string hex) =>
            Colors.FirstOrDefault(c => c.BackgroundColor.ToUpper() == hex || c.ColorName.ToUpper() == hex);
    }

    /// <summary>
    /// A null ItemsSource and a source with no match both leave SelectedIndex at -1, meaning no
    /// selection.
    /// </summary>
    public static class PickerExtensions
    {
        /// <summary>Selects the first item of the picker's ItemsSource that satisfies the condition (none when no item does)</summary>
        public static void SetIndexOfItemsSourceByEvaluatingInterior(this Picker picker, Func<object, bool> condition) =>
            picker.SelectedIndex = picker.ItemsSource?.Cast<object>().ToList().FindIndex(i => condition(i)) ?? -1;
    }
}
