using System.Net.Http;
using Xamarin.Forms;

using Newtonsoft.Json;

using pelrivik.XamUtils;
using pelrivik.Libraries.Models;

using System.Reactive.Linq;
using Akavache;

#if NETFX_CORE
#endif

namespace pelrivik.Libraries.Services
{
	public partial class DataService
	{
    }
}
