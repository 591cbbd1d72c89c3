// Stand-in for the coaster track asset's cart and the image effects: components that the scripts only enable and disable.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class TrackCart : Behaviour
    {
    }
}

public class DirtyLensFlare : Behaviour
{
}

public class SunEffec : Behaviour
{
}

public class Flying : Behaviour
{
}
