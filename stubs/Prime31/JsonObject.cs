// Stand-in for Prime31's JsonObject: a decoded JSON object.
using System.Collections.Generic;

namespace Prime31
{
    public class JsonObject : Dictionary<string, object>
    {
    }
}
