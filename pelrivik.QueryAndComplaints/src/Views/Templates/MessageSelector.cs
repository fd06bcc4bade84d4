/*
 * Picks a cell template for each message in a list: incoming messages get IncomingViewCell and all
 * other messages get OutgoingViewCell.
 */
using System;
using pelrivik.QueryAndComplaints.Models;
using Xamarin.Forms;


namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public class MessageSelector : DataTemplateSelector
    {
        private readonly DataTemplate incomingDataTemplate;
        private readonly DataTemplate outgoingDataTemplate;

        /// <summary>
        /// Both templates are created once and reused for every item.
        /// </summary>
        public MessageSelector()
        {
            incomingDataTemplate = new DataTemplate(typeof(IncomingViewCell));
            outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCell));
        }
        protected override DataTemplate OnSelectTemplate(Object item, BindableObject container)
        {

            var messageVm = item as Message;
            // Items that are not a Message get null, so no template is chosen for them.
            if (messageVm == null)
                return null;

            return messageVm.IsIncoming ? incomingDataTemplate : outgoingDataTemplate;
        }
    }

}
