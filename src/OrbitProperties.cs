/// <summary>
/// Plain settings for an orbit camera: the starting distance, the X and Z limits, the rotation and
/// zoom speeds, and whether zoom is allowed.
/// </summary>
public class OrbitProperties
{
    public float InitialDistance = 50f;

    public float MinX = 10f;
    public float MaxX = 70f;
     
    public float MinZ = 30f;
    public float MaxZ = 50f;

    public float RotSpeed = 10f;
    public float ZoomSpeed = 20f;

    public bool CanZoom = true; 

    /// <summary>
    /// Repeats the field initializers: distance 50, X 10 to 70, Z 30 to 50, rotation speed 10, zoom
    /// speed 20.
    /// </summary>
    public OrbitProperties() 
    {
        InitialDistance = 50f;

        MinX = 10f;
        MaxX = 70f;

        MinZ = 30f;
        MaxZ = 50f;

        RotSpeed = 10f;
        ZoomSpeed = 20f;

        CanZoom = true;
    }

    /// <summary>
    /// The caller sets the distance, the limits and the zoom flag, while both speeds keep their
    /// defaults of 10 and 20.
    /// </summary>
    public OrbitProperties(float initDistance, float minX, float maxX, float minZ, float maxZ, bool canZoom) 
    {
        InitialDistance = initDistance;

        MinX = minX;
        MaxX = maxX;

        MinZ = minZ;
        MaxZ = maxZ;

        RotSpeed = 10f;
        ZoomSpeed = 20f;

        CanZoom = canZoom;
    }

    /// <summary>
    /// The only constructor that also takes the rotation and zoom speeds from the caller.
    /// </summary>
    public OrbitProperties(float initDistance, float minX, float maxX, float minZ, float maxZ, float rotSpd, float zoomSpd, bool canZoom) 
    {
        InitialDistance = initDistance;

        MinX = minX;
        MaxX = maxX;

        MinZ = minZ;
        MaxZ = maxZ;

        RotSpeed = rotSpd;
        ZoomSpeed = zoomSpd;

        CanZoom = canZoom;
    }    
}
