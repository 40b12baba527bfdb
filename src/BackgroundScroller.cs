/*
 * Moves the object forward along world Z at scrollSpeed and wraps it back to startPosition every
 * tileSizeZ units, so the background loops.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{

    // 移动距离
    public float scrollSpeed;

    // 总长度
    private float tileSizeZ;

    private Vector3 startPosition;

    private void Start()
    {
        // 获取初始位置
        startPosition = transform.position;
        // 获取总长度
        tileSizeZ = transform.localScale.y;
    }

    void Update()
    {
        // 获取位置 0~{tileSizeZ}
        float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
        transform.position = startPosition + Vector3.forward * newPosition;
    }
}
