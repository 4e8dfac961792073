/*
 * Lets Document be read and written polymorphically through System.Text.Json. When the resolved
 * type is exactly Document, the $docmodeltype property names the concrete subclass. The subclasses
 * are collected by reflection from Document's assembly, and each is registered under its simple
 * class name. Unknown discriminator values fall back to the base type, while serializing an
 * unregistered runtime type fails.
 */
using QuataVik.SME.Client.Models.Documents;
using QuataVik.SME.Common.Models.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace QuataVik.SME.Client.JsonSerialization
{
    public class DocumentTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            var jsonTypeInfo = base.GetTypeInfo(type, options);
            var documentType = typeof(Document);

            // The match is on the exact type, so a property declared as a Document subclass is
            // written without a discriminator.
            if (jsonTypeInfo.Type == documentType)
            {
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$docmodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling =
                        System.Text.Json.Serialization.JsonUnknownDerivedTypeHandling.FailSerialization,
                };
                var inheritedClasses = GetInheritedClasses(documentType);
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
