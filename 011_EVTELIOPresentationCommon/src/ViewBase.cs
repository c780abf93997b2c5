/*
 * Abstract UserControl root for views such as ServiceViewBase; it adds no members.
 */
namespace EVTELIO.Presentation.Common
{
    using System.Windows.Controls;

    public abstract class ViewBase : UserControl
    {
        protected ViewBase()
        {
        }
    }
}
