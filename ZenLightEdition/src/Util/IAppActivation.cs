/*
 * Holds a single parameterless Activate call for host windows; the Obbevik alias refers to the parent
 * namespace of Util.
 */
using System.Windows;
using Obbevik = IxbeRia;

namespace IxbeRia.Util
{
  /// <summary>
  /// The host windows can provide the mechanism to activate the current running application.
  /// This might startup one instance and bring it to front.
  /// </summary>
  public interface IAppActivation
  {
    void Activate();
  }
}
