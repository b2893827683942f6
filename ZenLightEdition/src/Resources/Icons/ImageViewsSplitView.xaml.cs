/*
 * Icon content control that fills itself from a relative XAML component resource at construction,
 * giving each instance its own copy of the icon.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ImageViewsSplitView.xaml
  /// </summary>
  public class ImageViewsSplitView : System.Windows.Controls.ContentControl
  {
    public ImageViewsSplitView()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/imageviews/imageviewssplitview.xaml", System.UriKind.Relative));
    }
  }
}
