namespace App.Metadata
{
    /// <summary>
    /// The base of every metadata table row class.
    /// </summary>
    public abstract class MetadataRow
    {
    }

    public class FieldMarshalRow : MetadataRow { }
    public class DeclSecurityRow : MetadataRow { }
    public class ClassLayoutRow : MetadataRow { }
    public class FieldLayoutRow : MetadataRow { }
    public class StandAloneSigRow : MetadataRow { }
    public class EventMapRow : MetadataRow { }
    public class EventRow : MetadataRow { }
    public class PropertyMapRow : MetadataRow { }
    public class PropertyRow : MetadataRow { }
    public class MethodSemanticsRow : MetadataRow { }
    public class MethodImplRow : MetadataRow { }
}
