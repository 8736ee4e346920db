/*
 * Orbits the camera around a focus point and lets a left-button drag either turn the camera or
 * spin the target object, depending on whether the press began over one of the target's colliders.
 * Mouse motion is smoothed twice: the "amount to change" values ease toward the scaled mouse
 * delta, then bmov and obj values ease toward those. Reset measures the target's renderer bounds
 * to push the start distance out and caches its colliders. LateUpdate uses those colliders to keep
 * the camera outside the object's surface plus the wheel-controlled distance, so Reset must run
 * again after the target changes.
 */
using UnityEngine;

[AddComponentMenu("UBER/Mouse Orbit - Dynamic Distance")]
public class UBER_MouseOrbit_DynamicDistance:MonoBehaviour
{
    public GameObject target;
    public Transform targetFocus;

    public float distance=1.0f;

    [Range(0.1f, 4f)]
    public float ZoomWheelSpeed=4f;

    public float minDistance=0.5f;
    public float maxDistance=10f;

    public float xSpeed=250.0f;
    public float ySpeed=120.0f;

    public float xObjSpeed=250.0f;
    public float yObjSpeed=120.0f;

    public float yMinLimit=-20f;
    public float yMaxLimit=80f;

    private float x=0.0f;
    private float y=0.0f;

    private float bmov_x=0.0f;
    private float bmov_y=0.0f;

    private float _xAmtToChange = 0.0f;
    private float _yAmtToChange = 0.0f;

    private float objX = 0.0f;
    private float objY = 0.0f;

    private float _objXAmtToChange = 0.0f;
    private float _objYAmtToChange = 0.0f;

    /// <summary>
    /// Offset added to both pitch limits; changed only through set_normal_angle.
    /// </summary>
    private float normal_angle=0.0f;

    /// <summary>
    /// Actual orbit radius. distance is only the wheel-controlled gap kept beyond the object's
    /// surface.
    /// </summary>
    private float cur_distance=0f;

    private bool mouseDownPrev=false;
    private bool dragObject=false;

    private Collider[] colliders;
    /// <summary>
    /// Largest extent of the combined renderer bounds. It is also how far behind the camera the
    /// occlusion ray starts.
    /// </summary>
    private float bounds_MaxSize=20f;

    [HideInInspector]
    public bool disableSteering=false;

    void Start ()
    {
        // Seeds yaw and pitch from the current orientation, so the first LateUpdate does not snap
        // the view.
        Vector3 angles=transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        Reset();
    }

    public void DisableSteering (bool state)
    {
        disableSteering = state;
    }

    public void Reset ()
    {
        // A button already held at reset is not treated as a new press.
        mouseDownPrev=Input.GetMouseButton(0);
        disableSteering=false;
    
        cur_distance=distance;
        objX=0f;
        objY=0f;
        _objXAmtToChange=0f;
        _objYAmtToChange=0f;
    
        colliders=null;
        bmov_x=0f;
        bmov_y=0f;
        _xAmtToChange=0f;
        _yAmtToChange=0f;
        if(target)
        {
            Renderer[] renderers = target.GetComponentsInChildren<Renderer>(); 
            Bounds bounds = new Bounds(); 
            // A default Bounds sits at the origin. Starting from the first renderer's bounds keeps
            // the origin out of the union. With no renderers, the size stays zero and no extra
            // distance is added.
            bool initedBounds = false; 
            foreach (Renderer render in renderers) 
            { 
                if (!initedBounds) 
                { 
                    initedBounds = true; 
                    bounds = render.bounds; 
                }
                else 
                { 
                    bounds.Encapsulate(render.bounds);
                } 
            }
            Vector3 size=bounds.size;
            float max = size.x > size.y?size.x:size.y;
            max = size.z > max?size.z:max;
    
            bounds_MaxSize=max;
            // Example: bounds of 2×1×3 give max 3, so with distance 1 the start radius is 1 + 3.6
            // = 4.6.
            cur_distance+=bounds_MaxSize*1.2f;
            colliders = target.GetComponentsInChildren<Collider>();
        }
    }

    public void set_normal_angle (float a)
    {
        normal_angle = a;
    }

    void LateUpdate ()
    {
        if (target && targetFocus)
        {
            // On a fresh press, a ray from the main camera through the cursor chooses the mode. A
            // hit on any target collider means the drag spins the object.
            if(!mouseDownPrev&&Input.GetMouseButton(0))
            {
                dragObject=false;
                
                if(colliders!=null) 
                {
                    RaycastHit hit=new RaycastHit();
                    Ray ray=UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
                    foreach (Collider collider in colliders)
                    {
                        if (collider.Raycast(ray, out hit, Mathf.Infinity))
                        {
                            dragObject = true;
                            break;
                        }
                    }
                }
            }
            else if(mouseDownPrev&&!Input.GetMouseButton(0))
            {
                dragObject=false;
            }

            mouseDownPrev=Input.GetMouseButton(0);

            if(dragObject)
            {
                if (Input.GetMouseButton(0)&&!disableSteering)
                {
                    // This is frame-rate dependent easing. At deltaTime 0.02 it closes 20% of the
                    // gap each frame. Example: Mouse X 1 with xObjSpeed 250 targets 5, so the
                    // first frame moves from 0 to 1.
                    _xAmtToChange+=(Input.GetAxis("Mouse X")*xObjSpeed*0.02f - _xAmtToChange) * Time.deltaTime * 10f;
                    _yAmtToChange+=(Input.GetAxis("Mouse Y")*yObjSpeed*0.02f - _yAmtToChange) * Time.deltaTime * 10f;
                }
                else
                {
                    _xAmtToChange+=(0f - _xAmtToChange) * Time.deltaTime * 4f;
                    _yAmtToChange+=(0f - _yAmtToChange) * Time.deltaTime * 4f;
                }

                // The other mode's values keep decaying, so switching modes leaves no leftover
                // motion.
                _objXAmtToChange+=(0f  - _objXAmtToChange) * Time.deltaTime * 4f;
                _objYAmtToChange+=(0f - _objYAmtToChange) * Time.deltaTime * 4f;
            }
            else
            {
                if (Input.GetMouseButton(0)&&!disableSteering)
                {
                    _objXAmtToChange+=(Input.GetAxis("Mouse X")*xSpeed*0.02f - _objXAmtToChange) * Time.deltaTime * 10f;
                    _objYAmtToChange+=(Input.GetAxis("Mouse Y")*ySpeed*0.02f - _objYAmtToChange) * Time.deltaTime * 10f;
                }
                else
                {
                    _objXAmtToChange+=(0f - _objXAmtToChange) * Time.deltaTime * 4f;
                    _objYAmtToChange+=(0f - _objYAmtToChange) * Time.deltaTime * 4f;
                }

                _xAmtToChange+=(0f - _xAmtToChange) * Time.deltaTime * 4f;
                _yAmtToChange+=(0f - _yAmtToChange) * Time.deltaTime * 4f;
            }

            distance -= Input.GetAxis("Mouse ScrollWheel")*ZoomWheelSpeed;
            distance=Mathf.Clamp(distance, minDistance, maxDistance);

            bmov_x+=(_xAmtToChange-bmov_x)*Time.deltaTime*20f;
            bmov_y+=(_yAmtToChange-bmov_y)*Time.deltaTime*20f;

            // The axes are perpendicular to the view line, so horizontal drag turns the object
            // about the camera's vertical and vertical drag about its horizontal.
            target.transform.RotateAround(targetFocus.position, Vector3.Cross(targetFocus.position-transform.position, transform.right), -bmov_x);
            target.transform.RotateAround(targetFocus.position, Vector3.Cross(targetFocus.position-transform.position, transform.up), -bmov_y);

            objX+=(_objXAmtToChange-objX)*Time.deltaTime*20f;
            objY+=(_objYAmtToChange-objY)*Time.deltaTime*20f;

            // objX is added every frame, so it acts as a yaw speed that keeps turning the camera
            // until it decays.
            x+=objX;
            y-=objY;

            y=ClampAngle(y, yMinLimit + normal_angle, yMaxLimit + normal_angle);

            if (colliders != null) 
            {
                RaycastHit hit=new RaycastHit();
                Vector3 camDir = Vector3.Normalize(targetFocus.position-transform.position);
                float val=0.01f;
                bool _hit = false;
                foreach (Collider collider in colliders)
                {
                    // The ray starts bounds_MaxSize behind the camera so it begins outside the
                    // object. val keeps the farthest hit's distance from the focus plus the gap,
                    // with a floor of 0.01. Example: a hit 2 units from the focus with distance 1
                    // gives 3. Without a hit, cur_distance stays unchanged, so the wheel has no
                    // effect.
                    if (collider.Raycast(new Ray(transform.position-camDir*bounds_MaxSize, camDir), out hit, Mathf.Infinity))
                    {
                        val=Mathf.Max(Vector3.Distance(hit.point, targetFocus.position)+distance, val);
                        _hit = true;
                    }
                }
                if(_hit)
                {
                    cur_distance+=(val-cur_distance)*Time.deltaTime*4f;
                }
            }

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // The camera sits cur_distance back along the rotated -Z axis from the focus.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -cur_distance) + targetFocus.position;
            transform.rotation = rotation;
            transform.position = position;
        }
    }

    /// <summary>
    /// Only one 360° wrap is applied before the clamp. Angles beyond ±720° therefore still land
    /// outside ±360.
    /// </summary>
    static float ClampAngle (float angle, float min, float max)
    {
        if (angle < -360F)
        {
            angle += 360F;
        }
        if (angle > 360F)
        {
            angle -= 360F;
        }
        return Mathf.Clamp (angle, min, max);
    }
}
