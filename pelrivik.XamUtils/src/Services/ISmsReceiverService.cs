using pelrivik.XamUtils.Models;
using System;

namespace pelrivik.XamUtils.Services
{
    public interface ISmsReceiverService
    {
        /// <summary>
        /// Callback invoked per incoming message between StartService and StopService.
        /// </summary>
        Action<SmsMessageModel> MessageReceived { get; set; }

        void StartService();

        void StopService();
    }
}
