/*
 * Signature for a custom writer of values of type T.
 */
namespace JsonFx.Json
{
    public delegate void WriteDelegate<T>(JsonWriter writer, T value);
}
