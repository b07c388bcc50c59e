using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Helpers;

/// <summary>
/// Request envelope that wraps one payload as {"data": {...}}. SerializableEntity is the same
/// wrapper under another name.
/// </summary>
public class EntityObjectContainer<T>
{
    public EntityObjectContainer(T data)
    {
        Data = data;
    }

    [JsonProperty("data")]
    public T Data { get; set; }
}
