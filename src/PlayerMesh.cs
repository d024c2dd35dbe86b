/*
 * Dresses a fighter model by picking materials from one shared array using indices stored in
 * GlobalStack. StartGenerate uses the player's separate glove, bondage, kimono and pants choices
 * for a human, and a single selectenemycustom index for every piece on a bot, while the belt
 * always comes from beltlevel. The gender flag decides which submesh slots of the kimono renderer
 * hold the kimono, pants and belt materials.
 */
using UnityEngine;

public class PlayerMesh : MonoBehaviour {
    public Material[] materials;
    public Renderer personsMeshKimono;
    public Renderer personsMeshBondage;
    public Renderer personsMeshGloves;
	public Renderer personsMeshPants;
    public Renderer personsMeshBelt;
    public bool gender;

    /// <summary>
    /// Every GlobalStack index used must lie within materials, and the kimono renderer needs at
    /// least four material slots.
    /// </summary>
    public void StartGenerate(bool isbot)
    {
        if (!(isbot))
        {
            personsMeshBondage.material = materials[GlobalStack.selectbondage];
            personsMeshGloves.material = materials[GlobalStack.selectgloves];
            if (gender)
            {
                // Renderer.materials returns a copy, so slots are edited on the local array and it
                // is assigned back. With gender true the layout is belt 0, kimono 2, pants 3;
                // otherwise kimono 1, belt 2, pants 3.
                Material[] tempMaterialsKimono = personsMeshKimono.materials;
                tempMaterialsKimono[2]= materials[GlobalStack.selectkimono];
                tempMaterialsKimono[3] = materials[GlobalStack.selectpants];
                tempMaterialsKimono[0] = materials[GlobalStack.beltlevel];
                personsMeshKimono.materials = tempMaterialsKimono;
	        }
            else
            {
                Material[] tempMaterialsKimono = personsMeshKimono.materials;
                tempMaterialsKimono[1] = materials[GlobalStack.selectkimono];
                tempMaterialsKimono[3] = materials[GlobalStack.selectpants];
                tempMaterialsKimono[2] = materials[GlobalStack.beltlevel];
                personsMeshKimono.materials = tempMaterialsKimono;
            }
            
        }
        else
        {
            personsMeshBondage.material = materials[GlobalStack.selectenemycustom];
            personsMeshGloves.material = materials[GlobalStack.selectenemycustom];
            if (gender)
            {
                Material[] tempMaterialsKimono = personsMeshKimono.materials;
                tempMaterialsKimono[2] = materials[GlobalStack.selectenemycustom];
                tempMaterialsKimono[3] = materials[GlobalStack.selectenemycustom];
                tempMaterialsKimono[0] = materials[GlobalStack.beltlevel];
                personsMeshKimono.materials = tempMaterialsKimono;
            }
            else
            {
                Material[] tempMaterialsKimono = personsMeshKimono.materials;
                tempMaterialsKimono[1] = materials[GlobalStack.selectenemycustom];
                tempMaterialsKimono[3] = materials[GlobalStack.selectenemycustom];
                tempMaterialsKimono[2] = materials[GlobalStack.beltlevel];
                personsMeshKimono.materials = tempMaterialsKimono;
            }
        }
        
}
		
        void Update () {

}
}
