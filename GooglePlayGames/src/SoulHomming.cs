/*
 * Moves effect objects along quadratic Bezier curves from a center object to a target. SetTarget
 * shows objSoul and starts HommingMove, which places it each frame at t = currentDuration × 0.5,
 * so the flight lasts about two seconds, then hides it. SetMagic picks random control points, with
 * negative y for the player and mostly positive y otherwise, and runs HommingMagic, which moves
 * two magic objects on separate curves with t = currentDuration × speed and then hides both. Both
 * coroutines share currentDuration, so running them together advances it twice per frame.
 */
using UnityEngine;

public class SoulHomming : MonoBehaviour
{
    public GameObject       objSoul;
    public GameObject       objCenter;
    public GameObject       targetpos;
    
    float                   currentDuration = 0;

    GameObject              m_leftMagic;
    GameObject              m_RightMagic;

    public float            speed;

    private Bezier3         m_bazer;

    public Vector3          leftCp  = Vector3.zero;
    public Vector3          RightCp = Vector3.zero;

    public Vector3          cp      = Vector3.zero;

    public void SetTarget(GameObject target,GameObject center)
    {
        objSoul.SetActive(true);
        targetpos = target;
        objCenter = center;

        StartCoroutine("HommingMove");
    }

    public void SetMagic(GameObject target, GameObject center, GameObject leftMagic, GameObject rightMagic,bool isPlayer)
    {
        if(isPlayer)
        {
            leftCp = new Vector3(Random.Range(-1.1f, 0f), Random.Range(0f, -1.1f), 0f);
            RightCp = new Vector3(Random.Range(0.5f, 2f), Random.Range(-1f, -1.2f), 0f);
        }
        else
        {
            leftCp = new Vector3(Random.Range(-1.1f, 0f), Random.Range(-0.2f, 1.1f), 0f);
            RightCp = new Vector3(Random.Range(0.5f, 2f), Random.Range(0f, 1.2f), 0f);
        }

        targetpos = target;
        objCenter = center;

        m_leftMagic     = leftMagic;
        m_RightMagic    = rightMagic;

        m_leftMagic.SetActive(true);
        m_RightMagic.SetActive(true);
        StartCoroutine("HommingMagic");
    }

   
    private void Homming()
    {
        // Both endpoints are read again each frame, so the curve follows them if they move; cp is
        // used as a world position, not an offset.
        objSoul.transform.position = CalculateBezierPoint(currentDuration * 0.5f, objCenter.transform.position, targetpos.transform.position, cp);
        currentDuration += Time.deltaTime;

        // Once t passes 1 the counter resets, so the next SetTarget starts from zero.
        if (currentDuration * 0.5f > 1)
        {
            currentDuration = 0;
            StopCoroutine("HommingMove");
            objSoul.SetActive(false);
        }
    }

    private void HommingMagicRight()
    {
        m_RightMagic.transform.position = CalculateBezierPoint(currentDuration * speed, objCenter.transform.position, targetpos.transform.position, RightCp);
        m_leftMagic.transform.position = CalculateBezierPoint(currentDuration * speed, objCenter.transform.position, targetpos.transform.position, leftCp);

        currentDuration += Time.deltaTime;

        // speed must be positive for t to reach 1 and the flight to end.
        if (currentDuration * speed > 1)
        {
            currentDuration = 0;
            StopCoroutine("HommingMagic");

            m_leftMagic.SetActive(false);
            m_RightMagic.SetActive(false);
        }
    }

    private System.Collections.IEnumerator HommingMagic()
    {
        while (currentDuration * speed < 1)
        {
            HommingMagicRight();
            yield return null;
        }
    }

    private System.Collections.IEnumerator HommingMove()
    {
        while (currentDuration * 0.5f < 1)
        {
            Homming();
            yield return null;
        }
    }

    /// <summary>
    /// Quadratic Bezier, (1−t)²·start + 2(1−t)t·control + t²·end; for example t = 0.5 gives
    /// 0.25·start + 0.5·control + 0.25·end.
    /// </summary>
    private Vector3 CalculateBezierPoint(float t, Vector3 startPosition, Vector3 endPosition, Vector3 controllPoint)
    {
        float oneMinusT = 1f - t;

        Vector3 point = oneMinusT * oneMinusT * startPosition;
        point += 2f * oneMinusT * t * controllPoint;
        point += t * t * endPosition;

        return point;
    }
}
