/*
 * Makes System.Text.Json handle CacheRowBase polymorphically. When the type being resolved is
 * exactly CacheRowBase, it sets the $cachemodeltype discriminator and registers concrete
 * subclasses from CacheRowBase's own assembly, keyed by their simple class names; all other types
 * pass through unchanged. Unknown discriminators are read as the base type, and writing an
 * unregistered subclass throws.
 */
using QuataVik.SME.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace QuataVik.SME.Client.JsonSerialization
{
    public class CacheTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            var jsonTypeInfo = base.GetTypeInfo(type, options);
            var cachetype = typeof(CacheRowBase); 

            if (jsonTypeInfo.Type == cachetype)
            {
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$cachemodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling =
                        System.Text.Json.Serialization.JsonUnknownDerivedTypeHandling.FailSerialization,
                };
                
                var inheritedClasses = GetInheritedClasses(cachetype);
                foreach (var inheritedClass in inheritedClasses)
                {
                    // Subclasses whose names begin with CacheRowBase are left unregistered, so
                    // serializing one of them through a CacheRowBase reference throws.
                    if (!inheritedClass.Name.StartsWith("CacheRowBase"))
                        jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(inheritedClass, inheritedClass.Name));
                }
            }

            return jsonTypeInfo;
        }

        protected virtual List<Type> GetInheritedClasses(Type baseType)
        {
            // Scans only the base type's assembly. Overriding this method is how subclasses from
            // other assemblies would be added.
            return Assembly.GetAssembly(baseType).GetTypes()
                           .Where(m => m.IsClass && !m.IsAbstract && m.IsSubclassOf(baseType)).ToList();
        }
    }
}
