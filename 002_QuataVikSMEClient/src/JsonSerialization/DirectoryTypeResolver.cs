/*
 * Adds polymorphic JSON support for Directory. Every resolved type first gets the default
 * metadata; only Directory itself is then given the $directorymodeltype discriminator, with every
 * concrete subclass in Directory's assembly registered under its simple class name. A payload with
 * an unrecognised discriminator is read as the base type, and serializing a subclass that is not
 * in the list throws.
 */
using QuataVik.SME.Common.Models.Directories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace QuataVik.SME.Client.JsonSerialization
{
    public class DirectoryTypeResolver : DefaultJsonTypeInfoResolver
    {
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            var jsonTypeInfo = base.GetTypeInfo(type, options);
            var directoryType = typeof(Directory);

            if (jsonTypeInfo.Type == directoryType)
            {
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                {
                    TypeDiscriminatorPropertyName = "$directorymodeltype",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling =
                        System.Text.Json.Serialization.JsonUnknownDerivedTypeHandling.FailSerialization,
                };
                var inheritedClasses = GetInheritedClasses(directoryType);
                foreach (var inheritedClass in inheritedClasses)
                {
                    // Two subclasses with the same simple name in different namespaces would
                    // produce duplicate discriminators, which System.Text.Json rejects when it
                    // applies the configuration.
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
