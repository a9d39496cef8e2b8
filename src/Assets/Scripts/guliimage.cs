/*
 * Holds a popup's images and starts both of its particle systems together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class guliimage : MonoBehaviour {

    public Image im;
    public Image self;
    //动的时候粒子
    public ParticleSystem p;
    //单词飞出时发光
    public ParticleSystem p1;


    public void play()
    {
        p.Play();
        p1.Play();
    }
}
