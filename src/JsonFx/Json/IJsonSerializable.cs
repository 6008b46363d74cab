/*
 * Contract for types that read and write their own JSON form.
 */
namespace JsonFx.Json
{
  public interface IJsonSerializable
  {
    void ReadJson(JsonReader reader);
    void WriteJson(JsonWriter writer);
  }
}
