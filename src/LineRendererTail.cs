/*
 * Makes a LineRenderer trail a Target. Point 0 follows the Target each frame, and each later point
 * eases its x toward the point before it, so sideways motion ripples down the line.
 */
using UnityEngine;

public class LineRendererTail : MonoBehaviour
{
    public LineRenderer LR;
    public int Start_Point=0;
    private float[] Velocities;
    private float[] x_Pos = new float[4];
    public float Delay;

    public int No_Of_Points;

    public float HeadLengh;

    public Transform Target;

    // Start is called before the first frame update
    void Start()
    {
        // The length is read from the first two authored positions before resizing. Points are
        // then spaced evenly from HeadLengh, so a length of 10 with HeadLengh 2 and 5 points gives
        // y 2, 4, 6 and 8.
        float _TipLength = LR.GetPosition(1).y - LR.GetPosition(0).y;
        LR.positionCount = No_Of_Points;
        float StepSize = (_TipLength- HeadLengh) / (No_Of_Points-1);
        for (int i = 1; i < No_Of_Points; i++)
        {
            LR.SetPosition(i, new Vector3(0f, HeadLengh + StepSize * (i-1), -1f));
        }

        Velocities = new float[No_Of_Points - 1];
    }

    private void LateUpdate()
    {
        Vector3 _Pos = Target.position;
        LR.SetPosition(0, _Pos);

        for (int i = 1; i < No_Of_Points; i++)
        {
            _Pos = LR.GetPosition(i);
            // Only x is smoothed, and each point keeps its own SmoothDamp velocity.
            _Pos.x = Mathf.SmoothDamp(_Pos.x, LR.GetPosition(i-1).x, ref Velocities[i-1], Delay);
            LR.SetPosition(i,_Pos);
        }
    }
}
