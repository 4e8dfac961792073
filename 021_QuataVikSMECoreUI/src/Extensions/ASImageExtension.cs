/*
 * XAML image markup extension that resolves its image through ImageService.GetImage with the
 * ImagePath text and AdditionalPath, which stays null with the one-argument constructor.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Extensions
{
	public class ASImageExtension : DXImageExtension
	{
		public ASImageExtension(string imageString) : base(imageString)
		{
		}

		public ASImageExtension(string imageString, string additionalPath) : base(imageString)
		{
			AdditionalPath = additionalPath;
		}

		public string AdditionalPath { get; set; }

		protected override ImageSource GetImageSource()
		{
			return ImageService.GetImage(ImagePath.ToString(), false, AdditionalPath);
		}
	}
}
