using pelrivik.SmartService.MobileDTOs;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.XamUtils.Extensions;
using Region = pelrivik.SmartService.MobileDTOs.Region;

namespace pelrivik.Contacts.Converters
{
    /// <summary>
    /// Turns a region id into its name, or an empty string when the value is empty or no region
    /// matches.
    /// </summary>
    public class RegionIdConverter : IValueConverter
    {

        static IEnumerable<Region> _regions;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.ToString() == string.Empty)
            {
                return "";
            }
            else
            {
                // Regions load once per process and are shared by every instance; .Result blocks
                // the calling thread until the request finishes.
                if (_regions == null)
                {
                    _regions = Task.Run(() => ContactsModule.DataClient.GetAllRegionsAsync()).Result;
                }
                var res = _regions?.FirstOrDefault(o => o.Id == value.ToString().ToGuid());
                return res != null ? res.Name : string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
