// Stand-in for JsonFx's JsonReader (JsonFx is served by no registry here): only the members this
// library calls, handing the work to Newtonsoft.Json.
namespace JsonFx.Json
{
    public class JsonReader
    {
        private readonly string input;

        public JsonReader(string input)
        {
            this.input = input;
        }

        /// <summary>
        /// Reads the JSON text given to the constructor as a T.
        /// </summary>
        public T Deserialize<T>()
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(input);
        }
    }
}
