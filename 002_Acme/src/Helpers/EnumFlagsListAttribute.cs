/*
 * Marker PropertyAttribute with no fields, applied to serialized fields.
 */
using UnityEngine;

namespace Acme.Helpers
{
    public class EnumFlagsListAttribute : PropertyAttribute
    {
        public EnumFlagsListAttribute()
        {
        }
    }
}
