/*
 * Lays Text out as rows of absolutely placed TextBlocks, one Canvas per row, stacked in LinePanel.
 * FormatText scans the string once. A plain character gets its own block after the previous
 * block's measured width. § number § sets a run's left column and the following $ number $ its
 * right column, in units of half the font size. A pair of '@' marks followed by one character
 * inserts that character 5 units lower, and '\n' closes the row.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
	/// <summary>
	/// Interaction logic for ObbevikFormattedTextBlock.xaml
	/// </summary>
	public partial class ObbevikFormattedTextBlock : UserControl
	{

		public ObbevikFormattedTextBlock()
		{
			this.InitializeComponent();

		}

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}

		}

		/// <summary>
		/// Only Text has a change callback, so FontFamily and FontSize are read when Text is set;
		/// changing them later leaves the built rows as they are.
		/// </summary>
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ObbevikFormattedTextBlock),
			new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));


		private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ObbevikFormattedTextBlock)d).UpdateStyle(e.Property.Name);
		}

		private void UpdateStyle(string Name)
		{
			if (Name == "Text")
			{

				FormatText();
			}

		}


		private void FormatText()
		{
			// LinePanel is cleared first, so a null Text leaves no rows on screen.
			this.LinePanel.Children.Clear();
			if (this.Text == null)
			{
				return;
			}
			Canvas actual = new Canvas();

			actual.VerticalAlignment = VerticalAlignment.Top;
			actual.HorizontalAlignment = HorizontalAlignment.Left;
			TextBlock block = null;
			// Shared between the § and $ steps: the $ step uses the leftIndicies parsed by the
			// preceding § to turn its right column into a width.
			long rightIndicies = 0;
			long leftIndicies = 0;
			for (int i = 0; i < this.Text.Length; i++)
			{
				switch (this.Text[i])
				{
					// Closes the row: the canvas takes the last block's left plus measured width
					// and that block's height, then goes into LinePanel and a fresh canvas
					// replaces it. A final row without '\n' is added the same way after the loop.
					case '\n':
						{
							double lastCanvasWidth = 0;
							double lastCanvasHeight = 0;
							if (actual.Children.Count > 0)
							{
								TextBlock preBlock = actual.Children[actual.Children.Count - 1] as TextBlock;

								preBlock.Measure(new Size(10000000, 10000000));
								lastCanvasWidth = preBlock.DesiredSize.Width + Canvas.GetLeft(preBlock);
								lastCanvasHeight = preBlock.DesiredSize.Height;
								actual.Width = lastCanvasWidth;
								actual.Height = lastCanvasHeight;
							}
							LinePanel.Children.Add(actual);
							actual = new Canvas();
							actual.VerticalAlignment = VerticalAlignment.Top;
							actual.HorizontalAlignment = HorizontalAlignment.Left;
							continue;
						}
							
					// Parses the left column between this § and the next, with '.' as decimal
					// point and truncated to a whole number. It then takes the run text up to the
					// next '$'. With FontSize 12 and "§2§ab$10$", leftIndicies is 2, so the block
					// starts 12 units past the previous block's left plus its explicit Width, or its
					// measured width when it has none. A missing closing mark makes IndexOf return -1
					// and Substring throw.
					case '\u00a7':
						{
							int leftIdx = this.Text.IndexOf('\u00a7', i + 1);
							string lIdx = this.Text.Substring(i + 1, leftIdx - i - 1);
							leftIndicies = (long)(Double.Parse(lIdx, new System.Globalization.CultureInfo("en-US")));
							block = new TextBlock();
							block.FontFamily = this.FontFamily;
							block.HorizontalAlignment = HorizontalAlignment.Left;
							block.FontSize = this.FontSize;

							double left = 0;
							if (actual.Children.Count > 0)
							{
								TextBlock prevBlock = actual.Children[actual.Children.Count - 1] as TextBlock;
								if (prevBlock != null)
								{
									prevBlock.Measure(new Size(10000, 10000));
									left = Canvas.GetLeft(prevBlock) + (double.IsNaN(prevBlock.Width) ? prevBlock.DesiredSize.Width : prevBlock.Width);
								}
							}
							Canvas.SetLeft(block, left + leftIndicies * (this.FontSize / 2));
							Canvas.SetTop(block, 0);

							i = this.Text.IndexOf('$', i + 1);
							string content = this.Text.Substring(leftIdx + 1, i - leftIdx - 1);
							block.Text = content;
							actual.Children.Add(block);
							// Steps back one so the loop increment lands on the '$', which the
							// next pass treats as this run's right column.
							i = i - 1;
							continue;
						}

					// Continuing the example, "10" gives 10 × 6 = 60. If "ab" measures narrower
					// than 60, the width becomes 60 − 12 + 0.5 = 48.5 and the run ends at column
					// 10. A wider run instead keeps its rounded measured width plus 5.
					case '$':
						{
							int rightIdx = this.Text.IndexOf('$', i + 1);
							String rIdx = this.Text.Substring(i + 1, rightIdx - i - 1);
							rightIndicies = (long)(Double.Parse(rIdx, new System.Globalization.CultureInfo("en-US")));
							block = (actual.Children[actual.Children.Count - 1] as TextBlock);
							Size desiredSize = new Size(10000, 10000);
							block.Measure(desiredSize);
							if (rightIndicies * (this.FontSize / 2) < block.DesiredSize.Width)
							{
								rightIndicies = (long)(block.DesiredSize.Width + 0.5);
								block.Width = rightIndicies + 5;
							}
							else
							{
								block.Width = (rightIndicies * (this.FontSize / 2) - (leftIndicies * (this.FontSize / 2)) + 0.5);
							}
							block.Height = block.DesiredSize.Height;
							actual.Height = block.Height + 1;
							i = rightIdx;
							continue;
						}

					// Only the single character after the closing '@' is shown, and the text
					// between the two marks is skipped. i ends on that character, so the increment
					// moves past it.
					case '@':
						{

							int rightIdx2 = this.Text.IndexOf('@', i + 1);
							string unicode = this.Text.Substring(rightIdx2 + 1, 1);
							block = new TextBlock();
							block.FontFamily = this.FontFamily;
							block.HorizontalAlignment = HorizontalAlignment.Left;
							block.FontSize = this.FontSize;
							double left = 0;
							if (actual.Children.Count > 0)
							{
								TextBlock prevBlock = actual.Children[actual.Children.Count - 1] as TextBlock;
								if (prevBlock != null)
								{
									prevBlock.Measure(new Size(10000, 10000));
									left = Canvas.GetLeft(prevBlock) + prevBlock.DesiredSize.Width;
								}
							}
							Canvas.SetLeft(block, left);
							Canvas.SetTop(block, 5);
							block.Height = 20;
							block.Text = unicode;
							actual.Children.Add(block);
							i = rightIdx2 + 1;
							continue;
						}

				}
				// Any other character gets its own block right after the last block's measured
				// width and sets the row height to 20.
				block = new TextBlock();
				block.FontFamily = this.FontFamily;
				block.HorizontalAlignment = HorizontalAlignment.Left;
				block.FontSize = this.FontSize;
				double left2 = 0;
				if (actual.Children.Count > 0)
				{
					TextBlock lastBlock = actual.Children[actual.Children.Count - 1] as TextBlock;
					if (lastBlock != null)
					{
						lastBlock.Measure(new Size(10000, 10000));
						left2 = Canvas.GetLeft(lastBlock) + lastBlock.DesiredSize.Width;
					}
				}
				Canvas.SetLeft(block, left2);
				Canvas.SetTop(block, 0);
				block.Text = this.Text.Substring(i, 1);
				actual.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
				actual.Children.Add(block);
				actual.Height = 20;
			}
			if (actual.Children.Count > 0)
			{
				TextBlock preBlock = actual.Children[actual.Children.Count - 1] as TextBlock;
				preBlock.Measure(new Size(10000000, 10000000));
				actual.Width = preBlock.DesiredSize.Width + Canvas.GetLeft(preBlock);
				actual.Height = preBlock.DesiredSize.Height;
				LinePanel.Children.Add(actual);
			}
		}
	}
}
