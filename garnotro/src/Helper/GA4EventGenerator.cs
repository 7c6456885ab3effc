/*
 * Supplies the event name and parameter dictionary for one GA4 analytics event.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace garnotro.Helper
{
    interface GA4EventGenerator
    {
        string GetEventName();

        Dictionary<string, object> GenerateParams();
    }
}
