/*
 * Lays out the building sandbox in code. It makes a camera with a barrel child and two "bonba"
 * cannon objects, then a canvas whose buttons are bound directly to methods of the shape,
 * placement, finish and save scripts added to sibling UI objects. The save script's fields are
 * filled from objects made here, so its list panel, list content and spinner exist before any of
 * its buttons can be clicked. BuildPrefabs registers builders for the grid cell, six placeable
 * shapes and two list-button prefabs. Host builds each prefab detached the first time it is
 * loaded, so scripts on prefabs are never woken as scene objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The building sandbox: the grid builder with its panels, the older builder (BuildMaterials), the cannon, and the scenery.
public static partial class Scenes
{
    static void BuildScene()
    {
        var cam = MainCamera(new Vector3(0, 8, -12));
        // Parenting the barrel to the camera keeps it moving with the view.
        Obj("Barrel", cam.transform, null, typeof(Animation));
        Obj("Exp");
        Obj("Target");
        // The older builder comes first: its Start takes the first "bonba", UIHandler's the second.
        Obj("BuildMaterials", null, null, typeof(BuildMaterials));
        Obj("bonba", null, null, typeof(AudioSource), typeof(bomb));
        // Only this second "bonba" gets the cannon clips; the first one keeps its clip fields
        // unset.
        var fire = Obj("bonba", null, null, typeof(AudioSource), typeof(bomb)).GetComponent<bomb>();
        fire.audioCanonShot = Asset<AudioClip>("canonShot");
        fire.audioCanonEmpty = Asset<AudioClip>("canonEmpty");
        Obj("Cylinder");
        Obj("cellBG", null, null, typeof(cellBG));

        var canvas = Ui("Canvas");
        Add<Image>(Ui("FillPowerBar", canvas.transform));
        // The ScrollView carries both shape scripts, and each panel button below calls a method on
        // one of them.
        var panel = Ui("ScrollView", canvas.transform, typeof(createCube), typeof(objectCreationFromPanel));
        var shapes = panel.GetComponent<objectCreationFromPanel>();
        UiButton("Cube", panel.transform, panel.GetComponent<createCube>().cube);
        // The cube goes through objectCreate with a shape name, while every other shape has a
        // method of its own.
        UiButton("PanelCube", panel.transform, () => shapes.objectCreate("cube"));
        UiButton("PanelTriangle", panel.transform, shapes.createTriangle);
        UiButton("PanelTriangleLong", panel.transform, shapes.createTriangleLong);
        UiButton("PanelRectangle", panel.transform, shapes.createRectangle);
        UiButton("PanelCylinder", panel.transform, shapes.createCylinder);
        UiButton("PanelCylinderLong", panel.transform, shapes.createCylinderLong);
        // Add returns the component it creates, so the button is bound to place on the object made
        // in the same expression; Finish uses the same pattern.
        UiButton("Place", canvas.transform, Add<placeCube>(Ui("placeCube", canvas.transform)).place);
        UiButton("Finish", canvas.transform, Add<finish>(Ui("finish", canvas.transform)).finishLevel);

        var save = Add<saveBuilding>(Ui("saveBuilding", canvas.transform));
        // debugText gets the GameObject itself, not its Text component; debugText2 is made with
        // nothing here pointing at it.
        save.debugText = Ui("debugText", canvas.transform, typeof(Text));
        Ui("debugText2", canvas.transform, typeof(Text));
        UiButton("Save", canvas.transform, save.save);
        UiButton("Load", canvas.transform, save.load);
        var savePanel = Ui("SavePanel", canvas.transform);
        Ui("BuildingSaveName", savePanel.transform, typeof(Text));
        UiButton("SaveButton", savePanel.transform, save.saveButton);
        UiButton("Cancel", savePanel.transform, save.cancel);
        Ui("LoadPanel", canvas.transform);
        var list = Ui("Building List", canvas.transform);
        save.buildingListPanel = list;
        save.buildingListElementPanel = Ui("BuildingListContent", list.transform);
        save.loadingAnim = Ui("LoadingAnim", list.transform, typeof(Image));
        var spinner = Add<loadingAnim>(save.loadingAnim);
        spinner.loadingImage = save.loadingAnim.GetComponent<Image>();
        spinner.rotationSpeed = 180;
        // The spinner is configured while its object is active and only then hidden, so its script
        // stays asleep until something activates the object.
        save.loadingAnim.SetActive(false);
        // The list panel is shown first and then filled by getLinksAndPrintBuildingListToTable.
        UiButton("OnlineList", canvas.transform, () => { list.SetActive(true); save.getLinksAndPrintBuildingListToTable(); });
        Ui("LoadingAnimPanel2", canvas.transform);

        var handler = Add<UIHandler>(Obj("UIHandler"));
        var instructions = Ui("InstructionPanel", canvas.transform, typeof(instructionPanelPref));
        handler.instructionPanel = instructions;
        // The panel's script is handed its own object as instructionsPanel.
        instructions.GetComponent<instructionPanelPref>().instructionsPanel = instructions;
        UiButton("DontShowAgain", instructions.transform, instructions.GetComponent<instructionPanelPref>().setPref);

        Obj("quit", null, null, typeof(quit));
        Obj("summonBuilding", null, null, typeof(summonBuilding));
        Obj("uploadBuilding", null, null, typeof(uploadBuilding));
        Add<motherfuckinScript>(Obj("motherfuckinScript")).Kamera = cam.transform;
        Obj("newMovementScript", null, null, typeof(newMovementScript));
        Obj("movement2", null, null, typeof(movement2));
    }

    /// <summary>
    /// Tags a prefab root and gives it a renderer and a box collider; only the "notPlaced" shapes
    /// also get cubePos, so the "cell" prefab has none.
    /// </summary>
    static void Block(GameObject block, string tag)
    {
        block.tag = tag;
        block.AddComponent<MeshRenderer>();
        block.AddComponent<BoxCollider>();
        if (tag == "notPlaced") block.AddComponent<cubePos>();
    }

    /// <summary>
    /// Each list-button prefab carries its own saveBuilding. Host.Wire stores a persistent
    /// listener, so every copy calls the named method on its own saveBuilding, passing its own
    /// child Text.
    /// </summary>
    static void ListButton(GameObject button, string method, string tag)
    {
        button.tag = tag;
        var text = Ui("Text", button.transform, typeof(Text));
        var b = button.AddComponent<Button>();
        Host.Wire(b, button.AddComponent<saveBuilding>(), method, text.GetComponent<Text>());
    }

    static void BuildPrefabs()
    {
        Host.Prefab("cell", g => Block(g, "fundamental"));
        // All six shapes share the same builder and tag, so they differ only by prefab name.
        foreach (var name in new[] { "cube", "Triangle", "TriangleLong", "Rectangle", "Cylinder", "CylinderLong" })
            Host.Prefab(name, g => Block(g, "notPlaced"));
        // The local-list button calls loadButton and stays Untagged, while the online one calls
        // loadOnlineButton and is tagged "buildingButton"; both roots get a RectTransform so they
        // can sit in UI layouts.
        Host.Prefab("buildingListButton", g => ListButton(g, "loadButton", "Untagged"), typeof(RectTransform));
        Host.Prefab("buildingListNameButton", g => ListButton(g, "loadOnlineButton", "buildingButton"), typeof(RectTransform));
    }
}
