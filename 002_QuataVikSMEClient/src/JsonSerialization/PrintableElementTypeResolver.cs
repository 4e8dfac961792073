/*
 * Registers polymorphic JSON handling for PrintableElement. Once the default metadata is built,
 * the exact PrintableElement type gets the $printelementmodeltype discriminator. Each concrete,
 * non-abstract subclass found in PrintableElement's assembly is registered under its class name.
 * Unrecognised discriminators deserialize as the base type, and serializing an unregistered
 * subclass raises an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using QuataVik.SME.Common.Models.PrintableElements;

namespace QuataVik.SME.Client.JsonSerialization
{
    public class PrintableElementTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            var jsonTypeInfo = base.GetTypeInfo(type, options);
            var printableElementType = typeof(PrintableElement);

            if (jsonTypeInfo.Type == printableElementType)
            {
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$printelementmodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling =
                        System.Text.Json.Serialization.JsonUnknownDerivedTypeHandling.FailSerialization,
                };
                // Abstract subclasses are excluded by the filter below, so an intermediate
                // abstract type gets no discriminator of its own.
                var inheritedClasses = GetInheritedClasses(printableElementType);
                foreach (var inheritedClass in inheritedClasses)
                {
                    jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(inheritedClass, inheritedClass.Name));
                }
            }

            return jsonTypeInfo;
        }

        protected virtual List<Type> GetInheritedClasses(Type baseType)
        {
            return Assembly.GetAssembly(baseType).GetTypes()
                           .Where(m => m.IsClass && !m.IsAbstract && m.IsSubclassOf(baseType)).ToList();
        }
    }
}
