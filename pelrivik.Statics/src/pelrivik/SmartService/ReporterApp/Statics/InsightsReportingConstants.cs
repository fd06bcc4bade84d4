namespace pelrivik.SmartService.ReporterApp.Statics
{
    /// <summary>
    /// Insights reporting constants.
    /// </summary>
    public static class InsightsReportingConstants
    {
        #region PAGES

        /// <summary>
        /// The name of the Customer Detail page in Xamarin Insights.
        /// </summary>
        public const string PageCustomerdetail = "Customer Detail Page";

        /// <summary>
        /// The name of the Customer Map page in Xamarin Insights.
        /// </summary>
        public const string PageCustomermap = "Customer Map Page";

        /// <summary>
        /// The name of the Customer Order Detail page in Xamarin Insights.
        /// </summary>
        public const string PageCustomerorderdetail = "Customer Order Detail Page";

        /// <summary>
        /// The name of the Customer Orders page in Xamarin Insights.
        /// </summary>
        public const string PageCustomerorders = "Customer Orders Page";

        /// <summary>
        /// The name of the Customer Sales page in Xamarin Insights.
        /// </summary>
        public const string PageCustomersales = "Customer Sales Page";

        /// <summary>
        /// The name of the Customers page in Xamarin Insights.
        /// </summary>
        public const string PageCustomers = "Customers Page";

        /// <summary>
        /// The name of the Category List page in Xamarin Insights.
        /// </summary>
        public const string PageCategorylist = "Category List Page";

        /// <summary>
        /// The name of the Product Detail page in Xamarin Insights.
        /// </summary>
        public const string PageProductdetail = "Product Detail Page";

        /// <summary>
        /// The name of the Product List page in Xamarin Insights.
        /// </summary>
        public const string PageProductlist = "Product List Page";

        /// <summary>
        /// The name of the Lead Contact Detail page in Xamarin Insights.
        /// </summary>
        public const string PageLeadcontactdetail = "Lead Contact Detail Page";

        /// <summary>
        /// The name of the Lead Detail page in Xamarin Insights.
        /// </summary>
        public const string PageLeaddetail = "Lead Detail Page";

        /// <summary>
        /// The name of the Sales Dashboard page in Xamarin Insights.
        /// </summary>
        public const string PageSalesdashboard = "Sales Dashboard Page";
        
        /// <summary>
        /// The name of the Splash page in Xamarin Insights.
        /// </summary>
        public const string PageSplash = "Splash Page";

        #endregion

        #region DATASYNC

        /// <summary>
        /// The name of the Time To Incrementally Sync Reference Data measurement in Xamarin Insights.
        /// </summary>
        public const string TimeRefdataSyncIncremental = "TimeToIncrementallySyncReferenceData";
        
        /// <summary>
        /// The name of the Time To Initially Sync Reference Data measurement in Xamarin Insights.
        /// </summary>
        public const string TimeRefdataSyncInitial = "TimeToInitiallySyncReferenceData";

        /// <summary>
        /// The name of the Time To Incrementally Sync Transactional Data measurement in Xamarin Insights.
        /// </summary>
        public const string TimeTransactionaldataSyncIncremental = "TimeToIncrementallySyncTransactionalData";

        /// <summary>
        /// The name of the Time To Incrementally Sync Transactional Data measurement in Xamarin Insights.
        /// </summary>
        public const string TimeTransactionaldataSyncInitial = "TimeToIncrementallySyncTransactionalData";



        /// <summary>
        /// The name of the Time To Synchronize Incident Types measurement in Xamarin Insights.
        /// </summary>
        public const string TimeIncidenttypesSync = "TimeToSynchronizeIncidentType";

        /// <summary>
        /// The name of the Time To Get Incident Types measurement in Xamarin Insights.
        /// </summary>
        public const string TimeIncidenttypesGet = "TimeToGetIncidentTypes";


        /// <summary>
        /// The name of the Time To Synchronize Regions measurement in Xamarin Insights.
        /// </summary>
        public const string TimeRegionsSync = "TimeToSynchronizeRegions";

        /// <summary>
        /// The name of the Time To Get Regions measurement in Xamarin Insights.
        /// </summary>
        public const string TimeRegionsGet = "TimeToGetGetRegions";


        /// <summary>
        /// The name of the Time To Synchronize Facilities measurement in Xamarin Insights.
        /// </summary>
        public const string TimeFacilitiesSync = "TimeToSynchronizeFacilities";

        /// <summary>
        /// The name of the Time To Get Facilities measurement in Xamarin Insights.
        /// </summary>
        public const string TimeFacilitiesGet = "TimeToGetFacilities";


        /// <summary>
        /// The name of the Time To Synchronize Contacts measurement in Xamarin Insights.
        /// </summary>
        public const string TimeContactsSync = "TimeToSynchronizeContacts";

        /// <summary>
        /// The name of the Time To Get Contacts measurement in Xamarin Insights.
        /// </summary>
        public const string TimeContactsGet = "TimeToGetContacts";


        /// <summary>
        /// The name of the Time To Synchronize User Incidents measurement in Xamarin Insights.
        /// </summary>
        public const string TimeIncidentsSync = "TimeToSynchronizeUserIncidents";

        /// <summary>
        /// The name of the Time To Get User Incidents measurement in Xamarin Insights.
        /// </summary>
        public const string TimeIncidentGet = "TimeToGetUserIncidents";


        /// <summary>
        /// The name of the Time To Synchronize User Notifications measurement in Xamarin Insights.
        /// </summary>
        public const string TimeUsernotificationsSync = "TimeToSynchronizeUserNotifications";

        /// <summary>
        /// The name of the Time To Get User Notifications measurement in Xamarin Insights.
        /// </summary>
        public const string TimeNotificationsGet = "TimeToGetUserNotifications";

        #endregion
    }
}
