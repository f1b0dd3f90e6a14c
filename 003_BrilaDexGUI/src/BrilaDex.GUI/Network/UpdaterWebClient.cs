/*
 * Fetches the remote version data asynchronously as a UTF-8 string and passes the text or the
 * download error to WebResultReceived subscribers as a WebResult tagged Version. The URL is the
 * RemoteUpdateAddress app setting, or a constant, plus a random suffix; outside the designer, a
 * no-cache policy also keeps each check from reusing stored responses.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Network
{
    public class UpdaterWebClient
    {
        #region Fields

        private WebClient _webClient;

        #endregion

        #region Events

        public event EventHandler<Shared.Models.EventArgs<WebResult>> WebResultReceived;

        #endregion

        #region Protected

        protected void OnWebResultReceived(WebResult data)
        {
            // Copying the delegate first means a subscriber leaving between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = WebResultReceived;
            if (handler != null)
            {
                 handler(this, new Shared.Models.EventArgs<WebResult>(data));
            }
        }

        #endregion




        #region Constructor 

        public UpdaterWebClient()
        {
            _webClient = new WebClient();
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            SetCachePolicy();
        }

        #endregion

        #region Methods

        private void SetCachePolicy()
        {
            _webClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
        }

        private void _webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            WebResult wr;
            // Detaching on completion means one download raises at most one event; a cancelled
            // download raises none.
            _webClient.DownloadStringCompleted -= _webClient_DownloadStringCompleted;
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                // UserState is the WebResultType passed as the token in CheckActualVersion.
                wr = new WebResult(e.Error, (WebResultType)e.UserState);
                OnWebResultReceived(wr);
                return;
            }
            wr = new WebResult(e.Result, (WebResultType)e.UserState);
            OnWebResultReceived(wr);
        }

        public void CheckActualVersion()
        {
            _webClient.DownloadStringCompleted -= _webClient_DownloadStringCompleted;
            // Removing before adding keeps repeated calls from stacking duplicate handlers;
            // removing a handler that is not attached does nothing.
            _webClient.DownloadStringCompleted += _webClient_DownloadStringCompleted;
            _webClient.Encoding = Encoding.UTF8;
            // The suffix starts with "&" and is appended as is, so it only extends a query string
            // the address already has.
            _webClient.DownloadStringAsync(new Uri((System.Configuration.ConfigurationManager.AppSettings["RemoteUpdateAddress"] ?? PMConstants.RemoteUpdateAddress) + GetRandomValue()), WebResultType.Version);
        }

        private string GetRandomValue()
        {
            Random rnd = new Random();
            return "&random=" + rnd.Next().ToString();
        }

        #endregion

    }
}
