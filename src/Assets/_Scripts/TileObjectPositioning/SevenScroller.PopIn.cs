using System.Collections;
using UnityEngine;

public partial class SevenScroller
{
    private float popInTime = 0.15f;

    private void PopIn()
    {
        StartCoroutine(DoPopIn());
    }

    private IEnumerator DoPopIn()
    {
        Vector3 baseScale = firstBuffer.scale;
        float elapsed = 0f;
        while (elapsed < popInTime)
        {
            Vector3 popped = baseScale * PopInCurve.Evaluate(elapsed / popInTime);
            firstBuffer.scale = popped;
            secondBuffer.scale = popped;
            elapsed += Time.deltaTime;
            yield return null;
        }
        firstBuffer.scale = baseScale;
        secondBuffer.scale = baseScale;
    }
}
