/*
 * Static helpers that slide a named object to a fixed world position with iTween, and load the
 * scene names stored in KeyValues.
 */
using UnityEngine;
using System;

public static class GeneralFunctions
{
    public static void Open_Dialog_Box(String nameOfDialogBox)
    {
        Vector2 vector = new Vector2(0, 0);
        // GameObject.Find only sees active objects; open moves to (0, 0), close to (0, 10), hide
        // to (10, 0), each over 1 second.
        iTween.MoveTo(GameObject.Find(nameOfDialogBox), vector, 1f);
    }

    public static void Close_Dialog_Box(String nameOfDialogBox)
    {
        Vector2 vector = new Vector2(0, 10);
        iTween.MoveTo(GameObject.Find(nameOfDialogBox), vector, 1f);
    }

    public static void Hide_Buttons(String nameOfDialogBox)
    {
        Vector2 vector = new Vector2(10, 0);
        iTween.MoveTo(GameObject.Find(nameOfDialogBox), vector, 1f);
    }

    public static void UnHide_Buttons(String nameOfDialogBox)
    {
        Vector2 vector = new Vector2(0, 0);
        // Returns to (0, 0) faster, in 0.2 seconds.
        iTween.MoveTo(GameObject.Find(nameOfDialogBox), vector, 0.2f);
    }

    public static void Next()
    {
        // Next_Scene and Last_Scene must be set before these are called.
        Application.LoadLevel(KeyValues.Next_Scene);
    }
    public static void Back()
    {
        Application.LoadLevel(KeyValues.Last_Scene);
    }
}
