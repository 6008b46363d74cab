// Stand-in for JsonFx's JsonWriter (JsonFx is served by no registry here): only the member this
// library calls, handing the work to Newtonsoft.Json.
namespace JsonFx.Json
{
    public class JsonWriter
    {
        /// <summary>
        /// The JSON text of the object's public fields and properties.
        /// </summary>
        public static string Serialize(object data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(data);
        }
    }
}
