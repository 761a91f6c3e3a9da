/*
 * Building-placement panel: OpenBuildVidget records which building is being placed and shows its
 * preview, and PlaceBuilding commits the preview's pose to BuildingsData when the preview's
 * BuildSensor allows it. Close re-enables interaction and hides both the panel and all previews.
 */
using UnityEngine;
using System;
public class PlaceControl : MonoBehaviour
{
    public Transform PreviewBuilding;
    public BuildingsData BuildData;
    int Index;
    string Name;
    public PlaceItemSwapper Swapper;
    public AudioUiController AudioUiCtrl;
    public BuildControl BuildC;
    void Start()
    {
    }

    public void OpenBuildVidget(string _Name, int _Index) {
        Index = _Index;
        Name = _Name;
        // Index selects both the preview object in Swapper and the building slot in BuildData, so
        // the two arrays must use the same ordering.
        Swapper.ShowObject(Index);
    }

    public void PlaceBuilding()
    {

        // Asks the BuildSensor on the preview object currently shown by the PreviewBuilding
        // swapper; if it fails, nothing is changed.
        if (PreviewBuilding.GetComponent<PlaceItemSwapper>().Objects[PreviewBuilding.GetComponent<PlaceItemSwapper>().Current].GetComponent<BuildSensor>().CheckBuild())
        {
            BuildData.BuildingsTransforms[Index].position = PreviewBuilding.position;
            BuildData.BuildingsTransforms[Index].rotation = PreviewBuilding.rotation;
            // Besides moving the live transform, the position and the Y rotation alone are kept in
            // parallel arrays, filled before Save so the saved data holds the new placement.
            BuildData.BuildingsPositions[Index] = BuildData.BuildingsTransforms[Index].position;
            BuildData.BuildingsRotations[Index] = BuildData.BuildingsTransforms[Index].eulerAngles.y;

            BuildC.OkayBuild(Name);

            BuildData.Save();
            Close();
            AudioUiCtrl.BuildPlay();
        }
    }
    public void Close()
    {
        BuildData.GetComponent<InteractionControl>().AllowInteraction = true;
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        Swapper.HideAll();
    }
}
