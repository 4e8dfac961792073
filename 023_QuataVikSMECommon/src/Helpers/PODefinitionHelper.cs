/*
 * Lists the POType codes of directory definitions that carry a given flag, found by reflection
 * over the public static properties of a definitions type. The public virtual methods fix that
 * type to AllDirectoryDefinitions; derived classes can override them or call the protected generic
 * versions with another type.
 */
using System.Reflection;
using QuataVik.SME.Common.Directories;

namespace QuataVik.SME.Common.Helpers
{
    public class PODefinitionHelper : IPODefinitionHelper
    {
        public virtual List<short> GetExchangableDirectoryTypes()
        {
            return GetExchangablePOTypes<AllDirectoryDefinitions>();
        }

        public virtual List<short> GetLoggablePOTypes()
        {
            return GetLoggablePOTypes<AllDirectoryDefinitions>();
        }

        protected List<short> GetExchangablePOTypes<T>()
        {
            List<short> returnValue = [];
            // Each property's value needs a flag property that converts to bool and a POType of
            // type short. A missing flag property makes the null-forgiving GetProperty result
            // throw NullReferenceException, and a POType of any other type fails the unboxing
            // cast.
            foreach (var prop in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var propValue = prop.GetValue(null);
                if (Convert.ToBoolean(prop.PropertyType.GetProperty("IsExchangeable")!.GetValue(propValue)))
                {
                    var poTypeValue = (short)prop.PropertyType.GetProperty("POType")?.GetValue(propValue)!;

                    returnValue.Add(poTypeValue);
                }
            }

            return returnValue;
        }

        protected List<short> GetLoggablePOTypes<T>()
        {
            List<short> returnValue = [];
            // The same walk as above, filtered on AllowLog instead of IsExchangeable; the result
            // follows the order of GetProperties, which is not guaranteed.
            foreach (var prop in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var propValue = prop.GetValue(null);
                if (Convert.ToBoolean(prop.PropertyType.GetProperty("AllowLog")!.GetValue(propValue)))
                {
                    var poTypeValue = (short)prop.PropertyType.GetProperty("POType")?.GetValue(propValue)!;

                    returnValue.Add(poTypeValue);
                }
            }

            return returnValue;
        }
    }
}
