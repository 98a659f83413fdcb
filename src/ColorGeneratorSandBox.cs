/*
 * An inspector sandbox for trying colour schemes on a set of UI Images. Inspector fields set
 * saturation, value, deviation and which half of the hue wheel to use. Pressing Space runs the
 * split-complementary scheme. The other public methods write alternative schemes into the same
 * Holder images, or into Mat for complementary colours. Holder needs as many images as the called
 * method writes, which is four for the split-complementary scheme.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorGeneratorSandBox : MonoBehaviour
{
    public Image[] Holder;
    [Range(0f, 1f)]
    public float Value;
    [Range(0f, 1f)]
    public float Saturation;
    [Range(0f, 1f)]
    public float Hue;

    private Color[] Pallete;


    public Color Test;

    public Material Mat;

    [Range(0.042f, 0.125f)]
    public float DevietionAngle=0.125f;

    public bool DominantWarm;

    // Start is called before the first frame update
    void Start()
    {
        Pallete = new Color[4];
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SplitComplimentaryColors();
        }
    }

    public void GeneratePallete()
    {
        // The base hue is drawn from 0.25 to 0.75, with companions 0.19 below and 0.19 above it.
        // For example, 0.3 gives 0.11 and 0.49.
        float _Hue = Random.Range(0.25f, 0.75f);
        Color _Col = Color.HSVToRGB(_Hue, Saturation, Value);
        Holder[0].color = _Col;

        _Hue -= 0.19f;
        if(_Hue<0f) { _Hue++; }
        Holder[1].color = Color.HSVToRGB(_Hue, Saturation, Value);


        // This adds 0.38 because _Hue already holds the lowered value, so the result lands 0.19
        // above the base.
        _Hue += 0.38f;
        if (_Hue > 1f) { _Hue--; }
        Holder[2].color = Color.HSVToRGB(_Hue, Saturation, Value);


    }


    public void ComplimentaryColors()
    {
        float _Hue = Random.value;
        Color _Col = Color.HSVToRGB(_Hue, Saturation, Value);
        Holder[0].color = _Col;
        // The base and opposite colours also go to the material's _Color and _Color2 properties.
        Mat.SetColor("_Color", _Col);
        

        // The opposite hue is half a turn away. For example, 0.2 becomes -0.3 and then wraps to
        // 0.7.
        _Hue -= 0.5f;
        if (_Hue < 0f) { _Hue++; }
        Holder[1].color = Color.HSVToRGB(_Hue, Saturation, Value);
        Mat.SetColor("_Color2", Color.HSVToRGB(_Hue, Saturation, Value));

    }

    public void SplitComplimentaryColors()
    {
        float _Hue;
        if(DominantWarm)
        {
            _Hue = Random.Range(DevietionAngle, 0.5f - (DevietionAngle * 2f));
        }
        else
        {
            _Hue = Random.Range(0.5f + DevietionAngle, 1f - (DevietionAngle * 2f));
        }

        // The base colour fills two of the four images, so it carries twice the weight of each
        // split companion.
        Holder[0].color =Holder[1].color= Color.HSVToRGB(_Hue, Saturation, Value);
        float Hue2 = Round(_Hue + 0.5f + DevietionAngle);
        float Hue3 = Round(_Hue + 0.5f - DevietionAngle);

        Holder[2].color = Color.HSVToRGB(Hue2, Saturation, Value);
        Holder[3].color = Color.HSVToRGB(Hue3, Saturation, Value);
    }


    /// <summary>
    /// Works in degrees. Every colour starts from one random base hue plus a random draw across the
    /// combined width of the three ranges. A draw inside the first range is used as is, one in the
    /// second range has offsetAngle1 added, and one beyond that has offsetAngle2 added. For
    /// example, ranges of 30, 20 and 10 with offsets of 120 and 240 turn a draw of 40 into 160.
    /// </summary>
    public List<Color> GenerateColors_Harmony(int colorCount,
        float offsetAngle1, float offsetAngle2,
        float rangeAngle0, float rangeAngle1, float rangeAngle2,
        float saturation, float luminance)
    {

        List<Color> colors = new List<Color>();
        // pick a random hue
        float hue = Random.value * 360.0f;
        for (int i = 0; i < colorCount; i++)
        {
            // create random angle offset from corresponding base color
            float angleOffset = Random.value * (rangeAngle0 + rangeAngle1 + rangeAngle2);
            if (angleOffset > rangeAngle0)
            {
                if (angleOffset < rangeAngle0 + rangeAngle1)
                {
                    angleOffset += offsetAngle1;
                }
                else
                { // > range1
                    angleOffset += offsetAngle2;
                }
            }
            // rotate hue by random angle
            Color col = Color.HSVToRGB(((hue + angleOffset) / 360) % 1, saturation, luminance);
            // add color to output
            colors.Add(col);
        }

        return colors;
    }


    public void GeneratePallete2()
    {
        // Only Holder[0] is set, using the same 0.25 to 0.75 base range as GeneratePallete.
        float _Hue = Random.Range(0.25f, 0.75f);
        Color _Col = Color.HSVToRGB(_Hue, Saturation, Value);
        Holder[0].color = _Col;
    }




    /// <summary>
    /// This is the same single-step wrap as in ColorGeneratorGeneric.
    /// </summary>
    public float Round(float _F)
    {
        if (_F > 1f)
        {
            _F--;
        }

        if (_F < 0f)
        {
            _F++;
        }

        return _F;
    }







}
