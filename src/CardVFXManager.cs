/*
 * Switches a card between numbered visual effect types; each type has a root object in VFX and a
 * material in VFXMaterial at the same index. SetUp hides the current type and restores the card
 * backgrounds. It then builds the chosen type's objects the first time that type is requested and
 * shows it. cardEffectList records per type that building has happened, so later switches only
 * toggle visibility. Types 2 and 3 clone card background meshes under their VFX root and give the
 * clones new materials, while types 0 and 1 only add a placeholder child.
 */
using UnityEngine;

public class CardVFXManager : MonoBehaviour
{
    public GameObject[] VFX;
    public Material[] VFXMaterial;
    public GameObject[] cardBackground_GOs;
    /// <summary>
    /// Index of the type currently shown; it starts at 0, so a first call with 0 returns at once.
    /// </summary>
    int _effectType;

    GameObject[] cardEffectList;
    public GameObject light_GO;

    public void SetUp(int effectType)
    {
        // Asking for the current type again does nothing, so nothing is rebuilt or re-shown.
        if (_effectType == effectType) {
            return;
        }

        // Created once with one slot per VFX entry; a non-null slot means that type has already
        // been built.
        if (cardEffectList == null) {
            cardEffectList = new GameObject[VFX.Length];
        }
        // Hides the previous effect and its light and restores every background before applying
        // the new type; type 3 then hides two of them again.
        VFX[_effectType].SetActive(false);
        light_GO.SetActive(false);
        foreach (var item in cardBackground_GOs) {
            item.SetActive(true);
        }

        _effectType = effectType;
        switch (_effectType) {
            case 3:
                // First use of type 3: each background other than GoldenFrameBot and
                // RefineBackground is cloned under VFX[3], and those two are hidden instead.
                if (cardEffectList[_effectType] == null) {
                    foreach (var item in cardBackground_GOs) {
                        if (item.name == "GoldenFrameBot" || item.name == "RefineBackground") {
                            item.SetActive(false);
                        } else {
                            GameObject newObj = Instantiate(item, VFX[_effectType].transform);
                            //remove unanticipated object
                            foreach (var objList in newObj.GetComponentsInChildren<Transform>()) {
                                // Keeps the clone's root and any child that shares its name;
                                // everything else below it is destroyed.
                                if (newObj.transform.name == objList.name) {
                                    continue;
                                }
                                Destroy(objList.gameObject);
                            }
                            // Each clone gets its own copy of the type's material with the
                            // original main texture. The alpha mask is taken from _MainTex for the
                            // tk2d premultiplied shader and from _AlphaTex otherwise.
                            Material newMat = new Material(VFXMaterial[_effectType]);
                            Material oriMat = newObj.GetComponent<MeshRenderer>().material;
                            newMat.mainTexture = oriMat.mainTexture;
                            switch (oriMat.shader.name) {
                                case "tk2d/PremulVertexColor":
                                    newMat.SetTexture("_Alpha", oriMat.GetTexture("_MainTex"));
                                    break;
                                case "Custom/TexturesWithFadeAndAlpha": default:
                                    newMat.SetTexture("_Alpha", oriMat.GetTexture("_AlphaTex"));
                                    break;
                            }
                            newObj.GetComponent<MeshRenderer>().material = newMat;
                            // Flags the tk2d sprite or sliced sprite as using a private material,
                            // matching the per-clone material just assigned.
                            if (newObj.GetComponent<tk2dSprite>() != null) {
                                newObj.GetComponent<tk2dSprite>().isPrivateMaterial = true;
                            } else if (newObj.GetComponent<tk2dSlicedSprite>() != null) {
                                newObj.GetComponent<tk2dSlicedSprite>().isPrivateMaterial = true;
                            }
                            // Each clone overwrites the slot, so it ends up holding the last one
                            // made; here it only marks type 3 as built.
                            cardEffectList[_effectType] = newObj;
                            // Placed one unit lower in z than its source; a background at z 5
                            // gives a clone at z 4.
                            newObj.transform.position = new Vector3(item.transform.position.x, item.transform.position.y, item.transform.position.z - 1.0f);


                            switch (newObj.name) {
                                case "00. CardInfoBackground_Mesh(Clone)":
                                    break;
                                case "Skill_Midpoint(Clone)":
                                    break;
                                case "GoldenFrameBot(Clone)":
                                case "RefineBackground(Clone)":
                                    newObj.SetActive(false);
                                    break;
                                case "Overlay(Clone)":
                                    // The overlay clone copies whether the original overlay is
                                    // currently active.
                                    newObj.SetActive(item.activeSelf);
                                    break;
                            }
                        }
                        
                    }
                } else {
                    // Type 3 is already built, so only the two excluded backgrounds need hiding
                    // again after all backgrounds were reactivated above.
                    foreach (var item in cardBackground_GOs) {
                        if (item.name == "GoldenFrameBot" || item.name == "RefineBackground") {
                            item.SetActive(false);
                        }
                    }
                }
                light_GO.SetActive(true);
                VFX[_effectType].SetActive(true);
                break;
            case 2:
                if (cardEffectList[_effectType] == null) {
                    // Type 2 clones only the first background, places it 210 units further along z
                    // and gives it a fresh copy of VFXMaterial[2].
                    cardEffectList[_effectType] = Instantiate(cardBackground_GOs[0], VFX[_effectType].transform);
                    cardEffectList[_effectType].transform.position = new Vector3(cardBackground_GOs[0].transform.position.x, cardBackground_GOs[0].transform.position.y, cardBackground_GOs[0].transform.position.z + 210);
                    cardEffectList[_effectType].GetComponent<tk2dSlicedSprite>().isPrivateMaterial = true;
                    cardEffectList[_effectType].GetComponent<MeshRenderer>().material = new Material(VFXMaterial[_effectType]);
                    // Iterating the transform visits direct children only; each is destroyed
                    // unless it shares the root's name.
                    foreach (Transform item in cardEffectList[_effectType].transform) {
                        if (cardEffectList[_effectType].transform.name == item.name) {
                            continue;
                        }
                        Destroy(item.gameObject);
                    }
                }
                light_GO.SetActive(true);
                VFX[_effectType].SetActive(true);
                break;
            case 1:
                if (cardEffectList[_effectType] == null) {
                    // Types 1 and 0 need no clone; the placeholder child only fills the slot so
                    // this branch runs once.
                    cardEffectList[_effectType] = Instantiate(new GameObject("placeHolder; SmokeEffect"), VFX[_effectType].transform);
                }
                VFX[_effectType].SetActive(true);
                break;
            case 0:
                if (cardEffectList[_effectType] == null) {
                    cardEffectList[_effectType] = Instantiate(new GameObject("placeHolder; originalEffect"), VFX[_effectType].transform);
                }
                VFX[_effectType].SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the current type and the light but leaves the backgrounds as SetUp left them.
    /// _effectType is unchanged, so a later SetUp with the same type returns early without showing
    /// anything.
    /// </summary>
    public void Close()
    {
        light_GO.SetActive(false);
        VFX[_effectType].SetActive(false);
    }
}
