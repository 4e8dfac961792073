/*
 * Converts UI dialog results for a job between two shapes: an int-keyed map of typed
 * UIRequestResultBase objects, and an int-keyed map of JobUIRequestResponse entries that keep a
 * kind tag plus a JsonElement. JobUIRequest.ToInnerRequest and the JobUIRequestInner constructor
 * go from typed results to tagged elements, while JobUIRequestInner.ToRequest goes back by
 * creating an empty result object for the kind and letting it deserialize the stored element. The
 * kind is found by parsing the runtime class name as a UIRequestType member, so each result class
 * must share its name with an enum member. MessageBoxResult is the only kind with a case in these
 * switches.
 */
using System.Text.Json;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.UIRequests;

namespace QuataVik.SME.Common.Models.Job
{
    public class JobUIRequest
    {
        public Dictionary<int, UIRequestResultBase> UIResponse { get; set; }

        /// <summary>
        /// Конвертация из внешней модели в модель, с которой может работать сервис
        /// </summary>
        public Dictionary<int, JobUIRequestResponse> ToInnerRequest()
        {
            // Stays null when UIResponse is null, so callers get null rather than an empty map.
            Dictionary<int, JobUIRequestResponse> result = null;
            if (UIResponse != null)
            {
                result = new();
                foreach (var item in UIResponse)
                {
                    // A kind without a case leaves model null, which serializes to a JSON null
                    // element.
                    object model = null;
                    // The kind comes from the runtime class name, e.g. a MessageBoxResult instance
                    // parses to UIRequestType.MessageBoxResult; a class name that matches no
                    // member makes Enum.Parse throw.
                    UIRequestType uiRequestType = (UIRequestType)Enum.Parse(typeof(UIRequestType), item.Value.GetType().Name);
                    switch (uiRequestType)
                    {
                        case UIRequestType.MessageBoxResult:
                            model = (MessageBoxResult) item.Value;
                            break;
                    }
                    // Because model is typed object, System.Text.Json serializes it by its runtime
                    // type, so the element holds the MessageBoxResult properties rather than only
                    // those of the base class.
                    result.Add(item.Key, new JobUIRequestResponse { Value = JsonSerializer.SerializeToElement(model), Kind = uiRequestType });
                }
            }
            return result;
        }
    }


    /// <summary>
    /// Inner form of the same results: each key maps to a kind tag plus a JsonElement snapshot.
    /// </summary>
    public class JobUIRequestInner
    {
        public Dictionary<int, JobUIRequestResponse> UIResponse { get; set; }

        /// <summary>
        /// Leaves UIResponse null, so ToRequest then returns null.
        /// </summary>
        public JobUIRequestInner()
        {

        }

        /// <summary>
        /// Builds the inner form from typed results in the same way as JobUIRequest.ToInnerRequest;
        /// a null request leaves UIResponse null.
        /// </summary>
        public JobUIRequestInner(Dictionary<int, UIRequestResultBase> request)
        {
            FromRequest(request);
        }

        /// <summary>
        /// Конвертация из модели, с которой может работать сервис, в модель взаимодействия с внешней программой
        /// </summary>
        public Dictionary<int, UIRequestResultBase> ToRequest()
        {
            Dictionary<int, UIRequestResultBase> result =null;
            if (UIResponse != null)
            {
                result = new();
                foreach (var item in UIResponse)
                {
                    // Kind chooses an empty target instance, which then fills itself from the
                    // stored element through Deserialize.
                    UIRequestResultBase model = null;
                    switch (item.Value.Kind)
                    {
                        case UIRequestType.MessageBoxResult:
                            model = new MessageBoxResult();
                            break;
                    }
                    model.Deserialize(item.Value.Value);
                    result.Add(item.Key, model);
                }
            }
            return result;
        }

        /// <summary>
        /// Заполняет модель
        /// </summary>
        /// <param name="request"></param>
        private void FromRequest(Dictionary<int, UIRequestResultBase> request)
        {
            if (request != null)
            {
                // Assigned only for non-null input, replacing any earlier map.
                UIResponse = new();
                foreach (var item in request)
                {
                    object model = null;
                    UIRequestType uiRequestType = (UIRequestType) Enum.Parse(typeof(UIRequestType), item.Value.GetType().Name);
                    switch (uiRequestType)
                    {
                        case UIRequestType.MessageBoxResult:
                            model = (MessageBoxResult)item.Value;
                            break;
                    }
                    UIResponse.Add(item.Key, new JobUIRequestResponse { Value = JsonSerializer.SerializeToElement(model), Kind = uiRequestType });
                }
            }
        }
    }


    /// <summary>
    /// Kind tells ToRequest which result class to create before it deserializes Value into it.
    /// </summary>
    public class JobUIRequestResponse
    {
        public UIRequestType Kind { get; set; }
        public JsonElement Value { get; set; }
    }
}
