/*
 * Packs HTML and the images its img tags refer to into one XML element, and unpacks that element
 * back into HTML with image files on disk. HtmlToXml reads every quoted src, loads the image from
 * disk or over http, and stores its base64 bytes and a unique lower-case file name in the parallel
 * Images and Files lists. It then points the src at that name. XmlToHtml pairs the two lists by
 * index, writes each picture into a temp directory, points the src at the written path and records
 * the picture's size under the lower-cased path. SaveImagesAsRequired then resizes files whose
 * tags ask for another width and height, and strips those attributes. NormalizeAllImageTags
 * rebuilds each img tag so that only one dimension is left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PelviMexUtilities;



namespace TelraDor {
	public sealed partial class HtmlToXmlEmbedded {
        public HtmlToXmlEmbedded() { }

		/// <summary>
		/// Returns the distinct src values in order of first appearance. Each search resumes at the
		/// closing quote of the last value, and the loop ends when no further img tag, src or
		/// closing quote is found.
		/// </summary>
		private static List<string> GetAllFilesByName(string Html) {
		    int Start = 0;
		    var Values = new List<string>();
		    while (Start < Html.Length) {
		    	int index = Html.IndexOf("<img ", Start);
		    	if (index == -1) { break; }
		    	index = Html.IndexOf("src=\"", index+1);
		    	if (index == -1) { break; }
				int endIndex = Html.IndexOf("\"", index+5);
			    if (endIndex != -1) {
			    	// Takes the text between the opening quote (index+5) and the closing quote.
			    	string Value = Html.Substring(index+5, endIndex-(index+5));
			    	// Any &#39; entity is stripped from the path, so the stored name may differ
			    	// from the text in the HTML that gets replaced later.
			    	Value = Value.Replace("&#39;", "");
			    	if (!Values.Contains(Value)) { Values.Add(Value); }
			    	Start = endIndex;
			    }
			    else { break; }
		    }
		    return Values;
		}

		/// <summary>
		/// FileNames stays index-aligned with FullPaths. A repeated lower-case name gets a counter
		/// prefix: three paths ending in a.png give a.png, 1_a.png and 2_a.png, because the counter
		/// keeps rising until the name is free.
		/// </summary>
		private static List<string> GetAllFilesByName(string Html, out List<string> FullPaths, out List<string> FileNames) {
			FullPaths = GetAllFilesByName(Html);
			FileNames = new List<string>();
			foreach(string FullPath in FullPaths) {
				string Name = Path.GetFileName(FullPath).ToLower();
				int Count = 1;
				var NewName = Name;
				while (FileNames.Contains(Name)) {
					Name = Count.ToString() + "_"+NewName;
					Count++;
				}
				FileNames.Add(Name);
			}
			return FullPaths;
		}


		/// <summary>
		/// Returns the image as base64, or an empty string when it can neither be loaded as a file
		/// nor downloaded. Downloading is tried only when the value starts with "http". The type
		/// converter registered for Image turns the loaded picture into its bytes.
		/// </summary>
		private static string GetEmbeddedImage(string Value) {
			try {
				using (System.Drawing.Image Image = System.Drawing.Image.FromFile(Value)) {
					var converter = TypeDescriptor.GetConverter(typeof(Image));
			        return Convert.ToBase64String((byte [])converter.ConvertTo(Image,typeof(byte []) ));
				}
			}
			catch (Exception) {
				try {
					System.Drawing.Image Image2 = null;

					if ((Value != "") && Value.StartsWith("http")) {
						var webClient = new WebClient();
						byte[] bytes = webClient.DownloadData(Value);
						MemoryStream MemStream = new MemoryStream(bytes);
						Image2 = Image.FromStream(MemStream);
					}
					else { return ""; }
					var converter = TypeDescriptor.GetConverter(typeof(Image));
			        return Convert.ToBase64String((byte [])converter.ConvertTo(Image2,typeof(byte []) ));
				}
				catch (Exception) {
					return "";
				}
			}
		}

		/// <summary>
		/// The memory stream stays referenced by the returned image, since Image.FromStream needs
		/// the stream open for the image's lifetime. Bad base64 throws FormatException, which
		/// XmlToHtml catches for that entry.
		/// </summary>
		private static Image GetImageFromEmbedded(string EmbeddedImage) {
			byte[] bytes	= Convert.FromBase64String(EmbeddedImage);
			var MemStream	= new MemoryStream(bytes);
			Image Picture	= Image.FromStream(MemStream);
			return Picture;
		}

		/// <summary>
		/// Result layout: root Html with children Images, Files and Html, where entry i of Images
		/// belongs to entry i of Files.
		/// </summary>
		public static CSimpleXmlElement HtmlToXml(string Html) {
			var Root = new CSimpleXmlElement("Html");
			var Images = Root.AddChildElement("Images");
			var FileNames = Root.AddChildElement("Files");

		    List<string> FullPaths;
		    List<string> MyFileNames;
		    GetAllFilesByName(Html, out FullPaths, out MyFileNames);
		    for (int i=0; i<FullPaths.Count; i++) {
		    	var EmbeddedImage = GetEmbeddedImage(FullPaths[i]);
		    	// A path that fails to load adds nothing to either list, which keeps them aligned.
		    	// Its src is still rewritten to the generated name below.
		    	if (EmbeddedImage != "") {
					FileNames.AddChildElement("File", MyFileNames[i]);
					Images.AddChildElement("Image", EmbeddedImage);
		    	}
		    	// Only the quoted src value is replaced, so a path that is part of another path or
		    	// of other text is left there.
		    	Html = Html.Replace("\"" + FullPaths[i] + "\"", "\"" + MyFileNames[i] + "\"");
		    }
		    // The rewritten HTML is stored after all src values have been replaced.
		    Root.AddChildElement("Html", Html);
			return Root;
		}

		/// <summary>
		/// Empty input comes back unchanged, and XML that fails to load gives an empty string.
		/// Images are written to the system temp directory.
		/// </summary>
		public static string XmlToHtml(string Xml) {
			if (Xml == "") { return Xml; }
			var Root = CSimpleXmlElement.LoadXml(Xml);
			if (Root == null) { return ""; }
			return XmlToHtml(Path.GetTempPath(), Root);
		}


		/// <summary>
		/// Tests by writing an empty file, so a true result leaves an empty file at that path. An
		/// existing file of that name is truncated.
		/// </summary>
		public static bool CanWriteFile(string TempPath, string FileName) {
			FileName = Path.Combine(TempPath, FileName);
			try {
				File.WriteAllText(FileName, "");
				return true;
			}
			catch (Exception) {
				return false;
			}
		}


		/// <summary>
		/// Joins TempPath with the name CFileUtilities.UniqueFileName returns for the stem and
		/// extension, then forces the original extension back onto the full path.
		/// </summary>
		public static string UniqueFileName(string TempPath, string FileName) {
			var withoutExtension	= Path.GetFileNameWithoutExtension(FileName);
			var extension			= Path.GetExtension(FileName);
			var NewFileName			= CFileUtilities.UniqueFileName(TempPath, withoutExtension, extension);
			NewFileName				= Path.Combine(TempPath, NewFileName);
			NewFileName				= Path.ChangeExtension(NewFileName, extension);
			return NewFileName;
		}


		/// <summary>
		/// Works on the lower-cased tag, so Src is lower case, matching the lower-cased keys of
		/// ImageSizes. WidthIndex and HeightIndex are offsets inside the tag, -1 when absent; Width and
		/// Height stay -1 when missing or not integers.
		/// </summary>
		private static void GetWidthHeightValue(string Value, out string Src, out int Width, out int Height, out string WidthText, out string HeightText, out int WidthIndex, out int HeightIndex) {
			Src = "";
			WidthText = "";
			HeightText = "";
			Width = -1;
			Height = -1;
			WidthIndex = -1;
			HeightIndex = -1;
			Value = Value.ToLower();
			int index = Value.IndexOf("src=\"", 0);
			if (index != -1) {
			    int endIndex = Value.IndexOf("\"", index+5);
			    if (endIndex != -1) {
			    	Src = Value.Substring(index+5, endIndex-(index+5));
			    }
			}
			index = Value.IndexOf("width=\"", 0);
			if (index != -1) {
			    int endIndex = Value.IndexOf("\"", index+7);
			    if (endIndex != -1) {
			    	WidthIndex = index;
			    	// With width="120px", WidthText is the whole width="120px" text and szValue
			    	// starts at the opening quote, giving "120px". Stripping the quotes and px
			    	// leaves 120.
			    	WidthText = Value.Substring(index, endIndex-index+1);
			    	string szValue = Value.Substring(index+6, endIndex-(index+6)+1);
			    	szValue = szValue.Replace("\"", "");
			    	szValue = szValue.Replace("px", "");
			    	int.TryParse(szValue, out Width);
			    }
			}
			index = Value.IndexOf("height=\"", 0);
			if (index != -1) {
			    int endIndex = Value.IndexOf("\"", index+8);
			    if (endIndex != -1) {
			    	HeightIndex = index;
			    	HeightText = Value.Substring(index, endIndex-index+1);
			    	// Same as width, shifted one character for the longer name: index+7 is the
			    	// opening quote after height=.
			    	string szValue = Value.Substring(index+7, endIndex-(index+7)+1);
			    	szValue = szValue.Replace("\"", "");
			    	szValue = szValue.Replace("px", "");
			    	int.TryParse(szValue, out Height);
			    }
			}
		}


		/// <summary>
		/// Removes at most up to the end of the string, then inserts: ReplaceAt("abcdef", 4, 5,
		/// "X") removes "ef" and gives "abcdX".
		/// </summary>
		public static string ReplaceAt(string str, int index, int length, string replace) {
		    return str.Remove(index, Math.Min(length, str.Length - index)).Insert(index, replace);
		}

		/// <summary>
		/// Redraws the picture at NewSize with high-quality settings and saves it over the same
		/// file.
		/// </summary>
		private static void ChangeSize(string Src, Size NewSize) {
			System.Drawing.Image Picture = System.Drawing.Image.FromFile(Src);

			Bitmap NewPicture = new Bitmap(NewSize.Width, NewSize.Height);
			using (Graphics NewGraphics = Graphics.FromImage(NewPicture)) {
                    NewGraphics.SmoothingMode		= SmoothingMode.HighQuality;
                    NewGraphics.InterpolationMode	= InterpolationMode.HighQualityBicubic;
                    NewGraphics.PixelOffsetMode		= PixelOffsetMode.HighQuality;
                    NewGraphics.DrawImage(Picture, new Rectangle(0, 0, NewSize.Width, NewSize.Height));
			}
			// The source must be disposed before Save, because an image from FromFile keeps its
			// file locked and writing over it would fail.
			Picture.Dispose();
			NewPicture.Save(Src);
			NewPicture.Dispose();
		}

        /// <summary>
        /// Reads parts as key, separator, value triples, skipping the "&lt;img" and "&gt;" parts.
        /// Keys and values are lower-cased, so the rebuilt src is lower case too. When a key
        /// repeats, the first value wins.
        /// </summary>
        private static Dictionary<string, string> GetAllAttributes(string Html, string SubHtml="<img") {
            Dictionary<string, string> Attributes = new Dictionary<string, string>();
            HtmlAttributeReader Reader = new HtmlAttributeReader(Html, "=\"");
            String Value = "";
            while (Value != null) {
                Value = Reader.NextPart();
                if (Value != null) {
                    Value = Value.ToLower();
                    if (!Value.Equals("<img")) {
                        if (!Value.Equals(">")) {
                            string Key = Value;
                            Value = Reader.NextPart();
                            if (Value != null) {
                                if (Value.Equals("=\"")) {
                                    Value = Reader.NextPart();
                                    if (Value != null) {
                                        string ValueToAdd = Value.ToLower();
                                        if (!Attributes.ContainsKey(Key)) {
                                            Attributes.Add(Key, ValueToAdd);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Attributes;
        }


        /// <summary>
        /// Reads property, colon, value triples from a style value and skips ";" parts. A leading
        /// quote is cut from the property and a trailing quote from the value, and the first value
        /// of a repeated property wins.
        /// </summary>
        private static Dictionary<string, string> GetAllStyles(string Style) {
            Dictionary<string, string> AllAttributes = new Dictionary<string, string>();
            HtmlAttributeReader Reader = new HtmlAttributeReader(Style, ":");
            String Value = "";
            while (Value != null) {
                Value = Reader.NextPart();
                if (Value != null) {
                    Value = Value.ToLower();
                    string Key = Value;
                    if (!Key.Equals(";")) {
                        if (Key.StartsWith("\"")) { Key = Key.Substring(1); }
                        Value = Reader.NextPart();
                        if (Value != null) {
                            if (Value.Equals(":")) {
                                Value = Reader.NextPart();
                                if (Value != null) {
                                    string ValueToAdd = Value.ToLower();
                                    if (ValueToAdd.EndsWith("\"")) { ValueToAdd = ValueToAdd.Substring(0, ValueToAdd.Length-1); }
                                    if (!AllAttributes.ContainsKey(Key)) {
                                        AllAttributes.Add(Key, ValueToAdd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return AllAttributes;
        }


        /// <summary>
        /// Writes the rebuilt style attribute first, then every other attribute. The original style
        /// entry is skipped because its content is already in AllStyles, so a style that parsed to
        /// nothing is dropped. For example, styles {height:40px} plus {src:a.png} give &lt;img
        /// style="height:40px;" src="a.png" &gt;.
        /// </summary>
        private static string CombineAttributes(Dictionary<string, string> AllAttributes, Dictionary<string, string> AllStyles) {
            var Image            = "<img ";
            string Value;

            /* Write Styles */
            if (AllStyles.Count != 0) {
                Image           += "style=\"";
                foreach (var s in AllStyles.Keys) {
                    Value         = s;
                    Image       += Value+":"+AllStyles[s]+";";
                }
                Image           += "\" ";
            }

            /* Write attributes */
            foreach (var k in AllAttributes.Keys) {
                Value = k;
                if (!Value.Equals("style")) {
                    Image       += Value+"=\""+AllAttributes[k]+"\" ";
                }
            }
            Image += ">";
            return Image;
        }

        /// <summary>
        /// Picks one dimension by priority: width attribute, width style, height attribute, height
        /// style. The chosen value is copied to the other form with quotes, semicolons and px
        /// stripped, and px is added back only for the style. The other dimension is removed from
        /// both. For example, width="120px" with style height:40px gives style width:120px, keeps
        /// the attribute as 120px and drops height.
        /// </summary>
        private static void GetFinalWidthAndHeight(Dictionary<string, string> AllAttributes, Dictionary<string, string> AllStyles) {
            if (AllAttributes.ContainsKey("width")) {
                string Width = AllAttributes["width"];
                Width = Width.Replace("\"", "");
                Width = Width.Replace(";", "");
                Width = Width.Replace("px", "");
                AllStyles.Remove("width");
                AllStyles.Remove("height");
                AllAttributes.Remove("height");
                AllStyles.Add("width", Width+"px");
                return;
            }
            if (AllStyles.ContainsKey("width")) {
                string Width = AllStyles["width"];
                Width = Width.Replace("\"", "");
                Width = Width.Replace(";", "");
                Width = Width.Replace("px", "");
                AllStyles.Remove("height");
                AllAttributes.Remove("width");
                AllAttributes.Remove("height");
                AllAttributes.Add("width", Width);
                return;
            }
            if (AllAttributes.ContainsKey("height")) {
                string Height = AllAttributes["height"];
                Height = Height.Replace("\"", "");
                Height = Height.Replace(";", "");
                Height = Height.Replace("px", "");
                AllStyles.Remove("height");
                AllStyles.Remove("width");
                AllAttributes.Remove("width");
                AllStyles.Add("height", Height+"px");
                return;
            }
            if (AllStyles.ContainsKey("height")) {
                string Height = AllStyles["height"];
                Height = Height.Replace("\"", "");
                Height = Height.Replace(";", "");
                Height = Height.Replace("px", "");
                AllStyles.Remove("width");
                AllAttributes.Remove("height");
                AllAttributes.Remove("width");
                AllAttributes.Add("height", Height);
            }
        }

        /// <summary>
        /// Handles one img tag: parse its attributes, split its style, settle on one dimension,
        /// then rebuild the tag.
        /// </summary>
        private static string NormalizeImageTags(string Html) {
            Dictionary<string, string> AllAttributes = GetAllAttributes(Html, "<img");
            Dictionary<string, string> AllStyles     = new Dictionary<string, string>();
            if (AllAttributes.ContainsKey("style")) {
                AllStyles = GetAllStyles(AllAttributes[("style")]);
            }
            GetFinalWidthAndHeight(AllAttributes, AllStyles);
            string NewHtml = CombineAttributes(AllAttributes, AllStyles);
            return NewHtml;
        }


		/// <summary>
		/// A tag runs from "&lt;img " to the next "&gt;". Start is moved by the length change so
		/// the scan continues at the rebuilt tag's end. For example, a 40-character tag ending at
		/// 49 that becomes 30 characters gives Start 39.
		/// </summary>
		private static string NormalizeAllImageTags(string Html) {
		    int Start = 0;
		    while (Start < Html.Length) {
		    	int index = Html.IndexOf("<img ", Start);
		    	if (index == -1) { break; }
				int endIndex = Html.IndexOf(">", index+4);
			    if (endIndex == -1) { break; }
			    string FullText = Html.Substring(index, endIndex-index+1);
			    string NewText = NormalizeImageTags(FullText);
			    Html = ReplaceAt(Html, index, FullText.Length, NewText);
			    Start = endIndex + (NewText.Length - FullText.Length);
		    }
		    return Html;
		}


		/// <summary>
		/// For tags whose src matches a saved image, resizes the file when both width and height
		/// are given and either differs from the stored size, then removes the width and height
		/// text from the tag.
		/// </summary>
		private static string SaveImagesAsRequired(Dictionary<string, Size> ImageSizes, string Html) {
		    int Start = 0;
		    while (Start < Html.Length) {
		    	int index = Html.IndexOf("<img ", Start);
		    	if (index == -1) { break; }
				int endIndex = Html.IndexOf(">", index+4);
			    if (endIndex == -1) { break; }
			    string FullText = Html.Substring(index, endIndex-index+1);
			    string Src;
			    int Width, Height;
			    string WidthText, HeightText;
			    int WidthIndex, HeightIndex;
			    GetWidthHeightValue(FullText, out Src, out Width, out Height, out WidthText, out HeightText, out WidthIndex, out HeightIndex);
			    // The tag's own src is looked up first, then the src with &#39; removed, matching
			    // how HtmlToXml stored names.
			    var SGm = Src.Replace("&#39;", "");
			    bool Found = false;
			    int OldLength = Html.Length;
			    Size NewSize = new Size();
			    if (ImageSizes.ContainsKey(Src)) {
			    	NewSize = ImageSizes[Src];
			    	Found = true;
			    }
			    else if (ImageSizes.ContainsKey(SGm)) {
			    	NewSize = ImageSizes[SGm];
			    	Found = true;
			    }
			    if (Found) {
			    	// Stored 200x100 with a tag asking 100x50 resizes the file at SGm to 100x50.
			    	// If only one dimension is given, nothing is resized, but any width and height
			    	// text is still removed.
			    	if ((NewSize.Height != Height) || (NewSize.Width != Width)) {
			    		if ((Height != -1) && (Width != -1)) {
			    			ChangeSize(SGm, new Size(Width, Height));
			    		}
			    	}
			    	if (WidthIndex != -1) { Html = ReplaceAt(Html, WidthIndex+index, WidthText.Length, ""); }
			    	if (HeightIndex != -1) {
			    		// Removing the width text shifts a later height left by its length. In
			    		// <img width="10" height="20">, height at 16 moves to 6.
			    		if ((HeightIndex > WidthIndex) && (WidthIndex != -1)) { HeightIndex -= WidthText.Length; }
			    		Html = ReplaceAt(Html, HeightIndex+index, HeightText.Length, "");
			    	}
			    }
			    // Start moves back by the removed text, so the search resumes right after this tag.
			    Start = endIndex - (OldLength - Html.Length);
		    }
		    return Html;
		}

		

		/// <summary>
		/// Image and File entries are paired by index, and entries beyond the shorter list are
		/// ignored. Any failure in an entry, such as bad base64 or a failed save, skips that entry
		/// silently.
		/// </summary>
		public static string XmlToHtml(string TempPath, CSimpleXmlElement Root) {
			List<CSimpleXmlElement> ImageEntries = Root.GetSimpleXmlElements("Images/Image");
			List<CSimpleXmlElement> FileEntries = Root.GetSimpleXmlElements("Files/File");
			Dictionary<string, Size> ImageSizes = new Dictionary<string, Size>();
			string Html = Root.GetElement("Html");
			if (ImageEntries != null) {
				if (FileEntries != null) {
					for (int i=0; i<ImageEntries.Count; i++) {
						if (i < FileEntries.Count) {
							try {
								string EmbeddedImage = ImageEntries[i].Value;
								using (System.Drawing.Image Picture = GetImageFromEmbedded(EmbeddedImage)) {
									string Original		= FileEntries[i].Value;
									string FileName 	= Path.GetFileName(Original);
									// Only the last segment of the stored name is used. Empty, "."
									// or ".." names are skipped.
									if (string.IsNullOrEmpty(FileName) || FileName == "." || FileName == "..") { continue; }
								
									// The picture is written under its own name when that path can
									// be written, otherwise under the path UniqueFileName builds.
									if (CanWriteFile(TempPath, FileName)) {
										FileName = Path.Combine(TempPath, FileName);
										Picture.Save(FileName);			
									}				
									else {
										FileName = UniqueFileName(TempPath, FileName);
										Picture.Save(FileName);
									}
								
									Size NewSize = new Size();
									NewSize.Width = Picture.Width;
									NewSize.Height = Picture.Height;
									// The key is the lower-cased full path, matching the
									// lower-cased src that GetWidthHeightValue reads. A repeated
									// path makes Add throw, and the catch swallows it before the
									// src below is rewritten.
									ImageSizes.Add(FileName.ToLower(), NewSize);

									// The quoted stored name in the HTML becomes the full written
									// path.
									Html = Html.Replace("\"" + Original + "\"", "\"" + FileName + "\"");
								}
							}
							catch (Exception) {
							}
						}
					}
					// Only when at least one picture was written are the pictures resized as their
					// tags ask and the tags normalized.
					if (ImageSizes.Count > 0) {
						Html = SaveImagesAsRequired(ImageSizes, Html);
						Html = NormalizeAllImageTags(Html);
					}
				}
			}
			return Html;
		}

		private sealed partial class HtmlAttributeReader {
			/// <summary>
			/// Read offset into Text, set to 0 by the constructor.
			/// </summary>
			private int Position;
			private string Text = "";
			private string Separator = "";

			public HtmlAttributeReader(string Text, string Separator = "=\"") {
				this.Text		= Text;
				Position		= 0;
				this.Separator	= Separator;
			}
		}
	}
}
