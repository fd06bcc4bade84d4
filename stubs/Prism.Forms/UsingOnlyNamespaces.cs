// Stand-in for Prism's Events, Logging and Behaviors namespaces, which the code names only in
// usings: one Prism type of each (no members are called) so those usings resolve; and Prism's page
// dialogs.
namespace Prism.Events
{
    public interface IEventAggregator
    {
    }
}

namespace Prism.Logging
{
    public interface ILoggerFacade
    {
    }
}

namespace Prism.Behaviors
{
    public class EventToCommandBehavior
    {
    }
}

namespace Prism.Services
{
    /// <summary>Prism's page dialogs; the view models resolve it and call nothing on it.</summary>
    public interface IPageDialogService
    {
    }

    /// <summary>The page dialogs PrismApplication registers.</summary>
    public class PageDialogService : IPageDialogService
    {
    }
}
