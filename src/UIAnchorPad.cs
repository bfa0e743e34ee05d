/*
 * On screens judged to be tablets, moves this object to xPosition and scales its x and y by
 * xScale; type picks whether that happens once in Awake, on each enable, or every frame.
 */
using UnityEngine;

public class UIAnchorPad : MonoBehaviour
{

    protected Transform mTransform = null;
    [Range(0.1f, 2.0f)]
    public float xScale = 1f;
    public eUPDATE_TYPE type = eUPDATE_TYPE.Awake;
    public Vector3 xPosition; // 태블릿에서 배치되는 위치

    public enum eUPDATE_TYPE
    {
        Awake, // 첫번째 실행
        Enable, // Enable 될때마다 재조정
        Update, // 매 프레임 재조정
    }

    public bool isPad
    {
        get
        {
            // 휴대폰과 태블릿 을 구분하는 기준으로 세로비 와 가로비 로 계산한다.
            return Screen.width * 10 < Screen.height * 16;
        }
    }

    public Transform cachedTransform
    {
        get
        {
            if (null == mTransform)
            {
                mTransform = transform;
            }
            return mTransform;
        }
    }

    void Awake()
    {
        if (isPad && eUPDATE_TYPE.Awake == type)
        {
            cachedTransform.localPosition = this.xPosition;
            // The z scale stays 1, so only x and y follow xScale.
            cachedTransform.localScale = new Vector3(this.xScale, this.xScale, 1f);
        }
    }

    void OnEnable()
    {
        if (isPad && eUPDATE_TYPE.Enable == type)
        {
            cachedTransform.localPosition = this.xPosition;
            cachedTransform.localScale = new Vector3(this.xScale, this.xScale, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isPad && eUPDATE_TYPE.Update == type)
        {
            cachedTransform.localPosition = this.xPosition;
            cachedTransform.localScale = new Vector3(this.xScale, this.xScale, 1f);
        }
    }
}
