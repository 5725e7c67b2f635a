/*
 * Keeps one static InitSlide value, readable and writable from anywhere, naming one Slide screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class ApplicationContext 
{
    public enum Slide
    {
        Login,
        Menu,
        CharacterSelection,
        Level,
        Loading,
    }

    public static Slide InitSlide {set;get;}
}
