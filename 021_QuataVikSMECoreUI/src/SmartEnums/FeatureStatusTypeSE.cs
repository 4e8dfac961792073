/*
 * Defines three feature statuses with byte values, each with a caption and a brush for its badge.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.SmartEnums
{    
    public class FeatureStatusTypeSE : ASSmartEnum<FeatureStatusTypeSE, byte>
    {
        public Brush BadgeColor { get; }

        /// <summary>
        /// Regular has an empty caption and a transparent brush, so it displays no visible badge.
        /// </summary>
        public static readonly FeatureStatusTypeSE Regular = new FeatureStatusTypeSE(nameof(Regular), 0, () => "", Brushes.Transparent);
        public static readonly FeatureStatusTypeSE New = new FeatureStatusTypeSE(nameof(New), 1, () => Resources.NewForAddedFeature, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#EC6206")));
        public static readonly FeatureStatusTypeSE Updated = new FeatureStatusTypeSE(nameof(Updated), 2, () => Resources.UpdatedFeature, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17AB4F")));

        /// <summary>
        /// The constructor is private, so these three instances are the only ones.
        /// </summary>
        private FeatureStatusTypeSE(string name, byte value, Func<string> caption, Brush badgeColor) : base(name, value, caption)
        {
            BadgeColor = badgeColor;
        }
    }
}
