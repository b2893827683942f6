/*
 * Turns a change of any bindable property on another object into a plain event: a one-way binding
 * feeds the given property path of the source into Value, and the property's change callback
 * raises ValueChanged with the helper as sender.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls.Util
{
  class DependencyPropertyChangedHelper<T> : DependencyObject
  {

    public static readonly DependencyProperty ValueProperty =
      DependencyProperty.Register(
      "Value",
      typeof(T),
      typeof(DependencyPropertyChangedHelper<T>),
      new UIPropertyMetadata(
      new PropertyChangedCallback(MyValueChanged)));

    public event EventHandler ValueChanged;

    /// <summary>
    /// A change that happens while this constructor runs finds ValueChanged still empty and raises
    /// nothing, so only later changes of the source reach subscribers.
    /// </summary>
    public DependencyPropertyChangedHelper(DependencyObject d, string propName)
    {
      Binding b = new Binding( propName );
      b.Source = d;
      b.Mode = BindingMode.OneWay;
      BindingOperations.SetBinding( this , DependencyPropertyChangedHelper<T>.ValueProperty , b );
    }

    public T Value
    {
      get
      {
        return (T)GetValue( DependencyPropertyChangedHelper<T>.ValueProperty );
      }
      set
      {
        SetValue( DependencyPropertyChangedHelper<T>.ValueProperty , value );
      }
    }

    private static void MyValueChanged(DependencyObject d , DependencyPropertyChangedEventArgs e)
    {
      if ( ( (DependencyPropertyChangedHelper<T>)d ).ValueChanged != null )
      {
        ( (DependencyPropertyChangedHelper<T>)d ).ValueChanged( d , new EventArgs() );
      }
    }
  }
}
