/*
 * Exposes one value as object, string, int and double properties. Alongside it sit enabled and
 * selected flags, a Minimum to Maximum range and an untyped item list, all of them settable.
 */
using System.Collections.Generic;

namespace IxbeRia.Interface
{
    public interface IObbevikDataSource
    {
        object Value { get; set; }
        string StringValue { get; set; }
        int IntValue { get; set; }
        double DoubleValue { get; set; }
        bool IsEnabled { get; set; }
        bool IsSelected { get; set; }
        double Minimum { get; set; }
        double Maximum { get; set; }
        List<object> ListItems { get; set; }
    }
}
