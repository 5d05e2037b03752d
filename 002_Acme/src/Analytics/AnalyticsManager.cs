// Stand-in for the analytics service: no events are sent anywhere, each one is logged as a line.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Acme.Analytics
{
    /// <summary>
    /// Logs one line per event with its name and values; values that are dictionaries are
    /// printed inside braces.
    /// </summary>
    public class AnalyticsManager
    {
        public void Event(string name, Dictionary<string, object> values)
        {
            Debug.Log("[Analytics] " + name + " " + Format(values));
        }

        private static string Format(object value)
        {
            var dictionary = value as IDictionary;

            if (dictionary == null)
            {
                return value == null ? "null" : value.ToString();
            }

            var pairs = dictionary.Keys.Cast<object>().Select(k => k + "=" + Format(dictionary[k]));
            return "{" + string.Join(", ", pairs) + "}";
        }
    }
}
