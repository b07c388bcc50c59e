using Belnolio.Figurator.Libs.Sdk.Helpers;

namespace Belnolio.Figurator.Libs.Sdk;

/// <summary>
/// The {"data": {...}} envelope of EntityObjectContainer under the name the journal models use.
/// </summary>
public class SerializableEntity<T> : EntityObjectContainer<T>
{
    public SerializableEntity(T data) : base(data)
    {
    }
}
