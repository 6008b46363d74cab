/*
 * Token kinds a JSON reader yields, including NaN, infinities, undefined and unquoted names.
 */
namespace JsonFx.Json
{
  internal enum JsonToken
  {
    End,
    Undefined,
    Null,
    False,
    True,
    NaN,
    PositiveInfinity,
    NegativeInfinity,
    Number,
    String,
    ArrayStart,
    ArrayEnd,
    ObjectStart,
    ObjectEnd,
    NameDelim,
    ValueDelim,
    UnquotedName
  }
}
