/*
 * ScrollRect that shows the vertical scrollbar's handle only around drags. The handle turns
 * transparent on enable and fades in over 0.25 s when a drag begins. It fades out once the drag
 * has ended and vertical speed has dropped below 10.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Rich/ScrollRect")]
public class uGUIRichScrollRect : ScrollRect
{

    Image scrollHandle;

    bool isScroll;
    bool isDrag;
    
    protected override void Awake()
    {
        base.Awake();

        if ( verticalScrollbar != null )
        {
            // The handle is the first Image under the scrollbar's first child; without a vertical
            // scrollbar nothing fades.
            scrollHandle = verticalScrollbar.transform.GetChild(0).GetComponentInChildren<Image>();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (scrollHandle != null)
        {
            scrollHandle.CrossFadeAlpha(0f, 0f, true);
        }
    }

    void Update()
    {
        // isScroll makes the fade-out run once per drag instead of every frame while the list is
        // at rest.
        if ( Mathf.Abs(velocity.y) < 10 && !isDrag && isScroll )
        {
            if (scrollHandle != null)
            {
                scrollHandle.CrossFadeAlpha(0f, 0.25f, true);
            }

            isScroll = false;
        }
    }

    public override void OnBeginDrag( PointerEventData eventData )
    {
        base.OnBeginDrag( eventData );

        isDrag   = true;
        isScroll = true;

        if (scrollHandle != null)
        {
            scrollHandle.CrossFadeAlpha(1f, 0.25f, true);
        }
    }

    public override void OnEndDrag( PointerEventData eventData )
    {
        base.OnEndDrag( eventData );

        isDrag = false;
    }
}
