using UnityEngine;
using KGFUtils;

public class AnElement : MonoBehaviour {

    public  eAnControlAlign         Align;
    public  eAnControlVAlign        VAlign;
    public  float                   Offset      = 0f;
    public  float                   OffsetH     = 0f;
    public  float                   VOffset     = 0f;
    public  bool                    PlatformIOS = true;
    public  bool                    PlatformANDROID = true;
    public  bool                    PlatformSTANDALONE = true;
    public  eAnControlScaleType     ScaleType = eAnControlScaleType.SCALEBYHEIGHT;
    public  float                   ScaleFactor = 1f;
    public  float                   ScaleTabletFactor = 1f;
    protected float                 scale = 1f;

    protected virtual void Awake() {}

    protected void InitializePlatform()
    {
        if (!Application.isPlaying)
            return;
#if UNITY_IPHONE
        if (!PlatformIOS)
            gameObject.SetActiveRecursively(false);
#elif UNITY_ANDROID
        if (!PlatformANDROID)
            gameObject.SetActiveRecursively(false);
#else
        if (!PlatformSTANDALONE)
            gameObject.SetActiveRecursively(false);
#endif
    }

    public virtual void Start()
    {
        InitializePlatform();
        if (Master.IsTablet)
        {
            scale = ScaleTabletFactor;
        }
        else
        {
            scale = ScaleFactor;
        }
        float offset = Offset;
        if (ScaleType == eAnControlScaleType.SCALEBYWIDTH)
        {
            transform.localScale = new Vector3(scale / transform.parent.lossyScale.x, scale * (float)Screen.width / (float)Screen.height / transform.parent.lossyScale.y, 1f);
        }
        else if (ScaleType == eAnControlScaleType.SCALEBYHEIGHT)
        {
            transform.localScale = new Vector3(scale * (float)Screen.height / (float)Screen.width / transform.parent.lossyScale.x, scale / transform.parent.lossyScale.y, 1f);
            offset = Offset + OffsetH / ((float)Screen.width / (float)Screen.height);
        }
        if (Align == eAnControlAlign.LEFT)
        {
            transform.localPosition = new Vector3(transform.localScale.x / 2f + offset, transform.localPosition.y, transform.localPosition.z);
        }
        else if (Align == eAnControlAlign.RIGHT)
        {
            transform.localPosition = new Vector3(1f - (transform.localScale.x / 2f + offset), transform.localPosition.y, transform.localPosition.z);
        }
        if (VAlign == eAnControlVAlign.TOP)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 1f - transform.localScale.y / 2f - VOffset, transform.localPosition.z);
        }
        else if (VAlign == eAnControlVAlign.BOTTOM)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localScale.y / 2f + VOffset, transform.localPosition.z);
        }
    }

}
