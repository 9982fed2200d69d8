// Stand-in for the framework's view base class (Qiagen.ApplicationFramework.Presentation.MVVM):
// a user control whose data context is its view model.
namespace Qiagen.ApplicationFramework.Presentation.MVVM
{
    using System.Windows.Controls;

    public class QiaViewBase : UserControl
    {
    }
}
