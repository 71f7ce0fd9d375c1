/*
 * Replaces a named string parameter, so handlers that run on every postback never add the same
 * name twice.
 */
using System;
using System.Web.UI.WebControls;

namespace WebErgasia
{
    public static class DataSourceParameters
    {
        public static void Set(ParameterCollection parameters, string name, string value)
        {
            Parameter existing = parameters[name];
            if (existing != null)
            {
                parameters.Remove(existing);
            }
            // A null value becomes an empty string. Turning off the conversion then sends that
            // empty string to the database rather than a null.
            Parameter parameter = new Parameter(name, TypeCode.String, value ?? "");
            parameter.ConvertEmptyStringToNull = false;
            parameters.Add(parameter);
        }
    }
}
