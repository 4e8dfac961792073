/*
 * Turns a bound "id,unit" string into image bytes for a tile. An id of -1 gives a back icon, an
 * empty unit makes the id a favourite group, and otherwise the id and unit name a material unit.
 * Any exception, missing item or empty image yields null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;

namespace QuataVik.SME.Trade.UI.Converters
{
	public class MTImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value == null || string.IsNullOrEmpty(value.ToString()))
					return null;

				// For example, "12,kg" gives id 12 and unit "kg", while "12," gives an empty unit,
				// so group 12's image is used. A string without a comma fails at index 1 and
				// returns null through the catch.
				var itemsRock = value.ToString().Split(",");

				var favGroupId = System.Convert.ToInt32(itemsRock[0]);
				var mainUnit = itemsRock[1];

				if (favGroupId == -1)
					return QuataVik.SME.Core.UI.ImageService.GetImage("back_70.svg");

				byte[] image = null;

				if (string.IsNullOrWhiteSpace(mainUnit))
				{
					var favGroup = TradeSettings.TradeCacheService.MTFavoriteGroup.GetItem(favGroupId);
					if (favGroup != null && favGroup.ImageGUID.HasValue)
					{
						image = Core.UI.Settings.ImagesService.GetItemImage(Common.SmartEnums.ImageItemTypeSE.FavGroups.Value, favGroup.ImageGUID.ToString());
					}
				}
				else
				{
					var qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(favGroupId, mainUnit);
					if (qntUnit != null && qntUnit.ImageGUID.HasValue)
					{
						image = Core.UI.Settings.ImagesService.GetItemImage(Common.SmartEnums.ImageItemTypeSE.Materials.Value, qntUnit.ImageGUID.ToString());
					}
				}

				if (image == null || (image != null && image.Length == 0))
					return null;

				// Images over 100000 bytes are passed to the compression service as a stream
				// rewound to its start.
				if (image.Length > 100000)
				{
					MemoryStream stream = new MemoryStream(image);
					stream.Seek(0, SeekOrigin.Begin);

					return Core.UI.Settings.ImagesService.CompressImage(stream);
				}
				else
				{
					return image;
				}
			}
			catch (Exception)
			{
				return null;
			}

		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
