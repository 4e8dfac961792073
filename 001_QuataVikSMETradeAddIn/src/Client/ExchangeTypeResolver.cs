/*
 * Lets System.Text.Json read and write ExchangeBase subclasses polymorphically. Only for
 * ExchangeBase does GetTypeInfo add a discriminator property and register every concrete subclass
 * that GetInheritedClasses finds, with the bare class name as the discriminator value. All other
 * types come back from the default resolver unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

using QuataVik.SME.Trade.AddIn.Client.Models;

namespace QuataVik.SME.Trade.AddIn.Client
{
    public class ExchangeTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            JsonTypeInfo jsonTypeInfo = base.GetTypeInfo(type, options);

            var parentType = typeof(ExchangeBase);

            if (jsonTypeInfo.Type == parentType)
            {
                // When reading, an unknown discriminator value is ignored rather than rejected.
                // When writing, an instance whose runtime type was not registered throws.
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$exchangemodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FailSerialization
                };
                List<Type> inheritedTypes = GetInheritedClasses(parentType);

                foreach (Type inheritedType in inheritedTypes)
                {
                    jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(inheritedType, inheritedType.Name));
                }
            }
            
            return jsonTypeInfo;
        }
        
        /// <summary>
        /// Scans only the assembly that defines the base type, and indirect subclasses count too,
        /// so BankOut is found through BankIn.
        /// </summary>
        protected virtual List<Type> GetInheritedClasses(Type baseType)
        {
            return Assembly.GetAssembly(baseType).GetTypes()
                .Where(m => m.IsClass && !m.IsAbstract && m.IsSubclassOf(baseType)).ToList();
        }
    }
}
