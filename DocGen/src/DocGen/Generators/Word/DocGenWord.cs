/*
 * Supplies shared pieces for the Word generator: two static helpers that read a tree item's check
 * state and a tree root's name, static counters and an image list held on the generator class, and
 * two settings holders. WordImage pairs a bitmap with an embed string. FooterSettings gathers
 * footer options, and every one of its constructor overloads chains down to the five-argument one.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System.Collections.Generic;
using System.Drawing;
using DocGen.DocumentStructs;

namespace DocGen.Generators.Word
{
	internal partial class WordGenerator
	{
		private static bool IsChecked(BaseTreeViewItem x)
		{
			return x.IsChecked;
		}

		private static string GetRootName(BaseTreeViewRoot x)
		{
			return x.Name;
		}

		/// <summary>
		/// Static, so one value is shared by every use of the generator in the process rather than
		/// kept per document.
		/// </summary>
		private static int bookmarkCounter;

		private static int contentLinkCounter;

		/// <summary>
		/// Static list created once at type initialization; entries added to it stay until
		/// something removes them.
		/// </summary>
		private static List<WordImage> images = new List<WordImage>();

		/// <summary>
		/// Computed once, when the class is first initialized, from the byte table below; as a
		/// public non-readonly static field it can still be reassigned.
		/// </summary>
		public static string GraphicDataUri = StringProtection.StringDecryptor.DecryptStringUTF8(System.Convert.ToBase64String(new byte[]
		{
			104,
			116,
			116,
			112,
			58,
			47,
			47,
			115,
			99,
			104,
			101,
			109,
			97,
			115,
			46,
			111,
			112,
			101,
			110,
			120,
			109,
			108,
			102,
			111,
			114,
			109,
			97,
			116,
			115,
			46,
			111,
			114,
			103,
			47,
			100,
			114,
			97,
			119,
			105,
			110,
			103,
			109,
			108,
			47,
			50,
			48,
			48,
			54,
			47,
			112,
			105,
			99,
			116,
			117,
			114,
			101
		}));

	}

	public class WordImage
	{
		/// <summary>
		/// Starts with no bitmap and an empty embed string.
		/// </summary>
		public WordImage() : this(null, string.Empty)
		{
		}

		public WordImage(Bitmap Image, string Embed)
		{
			this.Image = Image;
			this.Embed = Embed;
		}

		public Bitmap Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		public string Embed
		{
			get
			{
				return embed;
			}
			set
			{
				embed = value;
			}
		}

		private Bitmap image;

		private string embed;
	}

	internal class FooterSettings
	{
		public FooterText FooterText
		{
			get
			{
				return footerText;
			}
			set
			{
				footerText = value;
			}
		}

		public string PrefixText
		{
			get
			{
				return prefixText;
			}
			set
			{
				prefixText = value;
			}
		}

		public string BetweenText
		{
			get
			{
				return betweenText;
			}
			set
			{
				betweenText = value;
			}
		}

		public JustificationValues PageNumberAlignment
		{
			get
			{
				return pageNumberAlignment;
			}
			set
			{
				pageNumberAlignment = value;
			}
		}

		public bool ShowPageNumber
		{
			get
			{
				return showPageNumber;
			}
			set
			{
				showPageNumber = value;
			}
		}

		/// <summary>
		/// Chains through the alignment overload and the text overload, ending with the page number
		/// shown, right alignment, empty prefix and between text, and no footer text.
		/// </summary>
		public FooterSettings() : this(JustificationValues.Right)
		{
		}

		/// <summary>
		/// Unlike the other overloads, this one turns the page number off, while keeping right
		/// alignment and empty prefix and between text.
		/// </summary>
		public FooterSettings(FooterText footerText) : this(false, string.Empty, string.Empty, JustificationValues.Right, footerText)
		{
		}

		public FooterSettings(JustificationValues pageNumberAlignment) : this(string.Empty, string.Empty, pageNumberAlignment)
		{
		}

		public FooterSettings(string prefixText, string betweenText) : this(prefixText, betweenText, JustificationValues.Right)
		{
		}

		/// <summary>
		/// Every overload that takes no footer text ends here, which sets ShowPageNumber to true
		/// and FooterText to null.
		/// </summary>
		public FooterSettings(string prefixText, string betweenText, JustificationValues pageNumberAlignment) : this(true, prefixText, betweenText, pageNumberAlignment, null)
		{
		}

		public FooterSettings(bool showPageNumber, string prefixText, string betweenText, JustificationValues pageNumberAlignment, FooterText footerText)
		{
			ShowPageNumber = showPageNumber;
			PrefixText = prefixText;
			BetweenText = betweenText;
			PageNumberAlignment = pageNumberAlignment;
			FooterText = footerText;
		}

		private FooterText footerText;

		private string prefixText;

		private string betweenText;

		private JustificationValues pageNumberAlignment;

		private bool showPageNumber;
	}
}
