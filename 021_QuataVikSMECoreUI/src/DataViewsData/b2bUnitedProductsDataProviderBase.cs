/*
 * Looks up products in a cloud directory by name and sphere and shows them as a seven-column grid.
 * Execute maps the Sphere string "1" or "2" to a sphere type; any other value skips the service
 * call and returns no rows. GetGoodFromCloudProduct converts each product into a row, trimming the
 * classifier code and looking up its caption in the local CPA cache. Every failure is rethrown as
 * ASException: an unreachable endpoint gets a resource message, and any other error keeps only its
 * message.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using QuataVik.Cloud.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class b2bUnitedProductsDataProviderBase : DataProvider<b2bUnitedProductRowBase, b2bUnitedProductsDataProviderBase.Param>
    {
        public b2bUnitedProductsDataProviderBase() : base(null)
        {
        }

        public override string Name { get; } = "b2bUnitedProducts";

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.UnitedProductsDirectory
            };
            List<Column> list = new List<Column>
            {
                new Column
                {
                    Name = "Barcode",
                    Caption = Resources.BarCode,
                    Source = "Barcode",
                    Type = SupportedType.String
                },
                new Column
                {
                    Name = "Name",
                    Caption = Resources.Name,
                    Source = "Name",
                    Type = SupportedType.String
                },
                new Column
                {
                    Name = "FullName",
                    Caption = Resources.FullName,
                    Source = "FullName",
                    Type = SupportedType.String
                },
                new Column
                {
                    Name = "CPACode",
                    Caption = Resources.CPACodeShort,
                    Source = "CPACode",
                    Type = SupportedType.String
                },
                new Column
                {
                    Name = "CPACaption",
                    Caption = Resources.CPACaption,
                    Source = "CPACaption",
                    Type = SupportedType.String
                },
                new Column
                {
                    Name = "IsVatTaxable",
                    Caption = Resources.OptionsVAT,
                    Source = "IsVatTaxable",
                    Type = SupportedType.Boolean
                },
                new Column
                {
                    Name = "Description",
                    Caption = Resources.Description,
                    Source = "Description",
                    Type = SupportedType.String
                }
            };
            schema.Columns = list;
            return schema;
        }

        /// <summary>
        /// Always returns a fresh result, with an empty Rows list when there is no sphere or no
        /// data.
        /// </summary>
        public override DataProviderResult<b2bUnitedProductRowBase> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            try
            {
                DataProviderResult<b2bUnitedProductRowBase> dataProviderResult = new DataProviderResult<b2bUnitedProductRowBase>
                {
                    Rows = new List<b2bUnitedProductRowBase>()
                };
                using (CloudClient cloudClient = UI.Settings.CloudClient)
                {
                    // The token must be set before the directory call.
                    cloudClient.Token = UI.Settings.GetApplicationToken();
                    Cloud.Client.Directories.SphereType? sphereType = null;
                    // Only "1" maps to Bank and "2" to LocalSearchRequest. null, "", "3" and so on
                    // leave sphereType null.
                    switch (param.Sphere)
                    {
                        case "1":
                            sphereType = Cloud.Client.Directories.SphereType.Bank;
                            break;
                        case "2":
                            sphereType = Cloud.Client.Directories.SphereType.LocalSearchRequest;
                            break;
                    }
                    // A null list, whether from skipping the call or from the service, leaves Rows
                    // empty.
                    List<Cloud.Client.Directories.UnitedProduct> unitedProducts = sphereType.HasValue ? cloudClient.Directories.GetUnitedProducts(param.ProductName, sphereType) : null;
                    if (unitedProducts != null)
                    {
                        foreach (Cloud.Client.Directories.UnitedProduct product in unitedProducts)
                        {
                            dataProviderResult.Rows.Add(GetGoodFromCloudProduct(product));
                        }
                    }

                    return dataProviderResult;
                }
            }
            catch (EndpointNotFoundException)
            {
                throw new ASException(Resources.IBEndpointNotFound);
            }
            catch (Exception ex)
            {
                // Only the message is passed on; no inner exception is given to ASException.
                throw new ASException(ex.Message);
            }
        }

        /// <summary>
        /// Expects Classifier and IsVatTaxable to be set, since Trim and .Value throw on null. Such
        /// a throw surfaces as an ASException through Execute's general catch.
        /// </summary>
        private static b2bUnitedProductRowBase GetGoodFromCloudProduct(Cloud.Client.Directories.UnitedProduct product)
        {
            b2bUnitedProductRowBase b2bUnitedProductRowBase = new b2bUnitedProductRowBase
            {
                Barcode = product.Barcode,
                Name = product.Name,
                FullName = product.FullName,
                CPACode = product.Classifier.Trim(),
                IsVatTaxable = product.IsVatTaxable.Value,
                Description = product.Description
            };
            // Looks up the trimmed code, so surrounding spaces in Classifier do not prevent a
            // match. A code missing from the cache gives an empty caption instead of an error.
            var cpaCodeRow = UI.Settings.CoreCacheService.CPACode.GetItem(b2bUnitedProductRowBase.CPACode, false);
            b2bUnitedProductRowBase.CPACaption = cpaCodeRow == null ? string.Empty : cpaCodeRow.Name;
            return b2bUnitedProductRowBase;
        }

        public class Param
        {
            public string ProductName { get; set; }

            /// <summary>
            /// Compared as the text "1" or "2", not parsed as a number.
            /// </summary>
            public string Sphere { get; set; }
        }
    }
}
