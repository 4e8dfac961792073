/*
 * Configures System.Text.Json polymorphism for ExchangeBase. For that exact type it uses the
 * $exchangemodeltype property as the discriminator and lists concrete subclasses from
 * ExchangeBase's assembly, each under its simple class name. Reading an unknown discriminator
 * yields the base type, and writing an unlisted derived type throws; every other type keeps the
 * default metadata.
 */
using QuataVik.SME.Client.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace QuataVik.SME.Client.JsonSerialization
{
    public class ExchangeTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            var jsonTypeInfo = base.GetTypeInfo(type, options);
            var exchangeType = typeof(ExchangeBase);
            
            if (jsonTypeInfo.Type == exchangeType)
            {
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$exchangemodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FailSerialization,
                };
                var inheritedClasses = GetInheritedClasses(exchangeType);
                foreach (var inheritedClass in inheritedClasses)
                {
                    jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(inheritedClass, inheritedClass.Name));
                }
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Virtual so that a derived resolver can widen or filter the subclass list; the default
        /// scans one assembly only.
        /// </summary>
        protected virtual List<Type> GetInheritedClasses(Type baseType)
        {
            return Assembly.GetAssembly(baseType).GetTypes()
                           .Where(m => m.IsClass && !m.IsAbstract && m.IsSubclassOf(baseType)).ToList();
        }
    }
}
