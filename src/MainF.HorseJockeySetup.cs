/*
 * Finds the race's horse, rider and marker objects in the scene, resets each runner's race state
 * and builds each runner's horse and jockey textures at runtime. Prepare_HorseJockey drives the
 * work: it loops runners 1 to RunV.gNoofRacingHorse, fills the RunV action-name tables, then calls
 * Prepare_HorseTexture, which alpha-blends coat, tack and tinted overlays through CombineTexNew,
 * and Prepare_JockeyTexture, which tints cap, body and sleeve layers into shared scratch textures
 * and stacks them into TexJockey. Those scratch textures and TexJockey are allocated inside
 * Prepare_HorseJockey, so Prepare_JockeyTexture relies on that allocation having run first.
 * Prepare_Lugger shows or hides two course objects by race distance.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	public virtual void iPhoneVersionAdjectView()
	{
	}

	/// <summary>
	/// Every per-runner array here is used from index 1 up to RunV.gNoofRacingHorse inclusive, so
	/// each array needs a length of at least that count plus one. The scene must contain objects
	/// named "RaceHorse1", "Ridder1", "Horse_Model1", "Ridder_Model1" and so on for each runner,
	/// plus "Hr_Pointer_obj", because every GameObject.Find result is used without a null check.
	/// </summary>
	public virtual void Prepare_HorseJockey()
	{
		int i;
		i = 1;
		float horseYaw;
		Vector3 horseAngles;
		float jockeyYaw;
		Vector3 jockeyAngles;
		float pointerYaw;
		Vector3 pointerAngles;
		for (; i <= RunV.gNoofRacingHorse; i++)
		{
			gRunHorse[i] = GameObject.Find("RaceHorse" + i.ToString());
			// Each runner and rider is parked at z = -30 and turned 90 degrees about y from identity.
			// Positions for the race are set elsewhere.
			gRunHorse[i].transform.position = new Vector3(0, 0, -30);
			gRunHorse[i].transform.rotation = Quaternion.identity;
			horseYaw = gRunHorse[i].transform.eulerAngles.y + 90;
			// eulerAngles returns a Vector3 struct copy, so the yaw is changed on the copy and the
			// whole vector is written back; changing .y on the property directly would not
			// compile.
			horseAngles = gRunHorse[i].transform.eulerAngles;
			horseAngles.y = horseYaw;
			gRunHorse[i].transform.eulerAngles = horseAngles;
			// The Animator is cached per runner so later code can drive this horse without calling
			// GetComponent again.
			gRunHorseAnimator[i] = (Animator)gRunHorse[i].GetComponent("Animator");
			gRunJockey[i] = GameObject.Find("Ridder" + i.ToString());
			gRunJockey[i].transform.position = new Vector3(0, 0, -30);
			gRunJockey[i].transform.rotation = Quaternion.identity;
			jockeyYaw = gRunJockey[i].transform.eulerAngles.y + 90;
			jockeyAngles = gRunJockey[i].transform.eulerAngles;
			jockeyAngles.y = jockeyYaw;
			gRunJockey[i].transform.eulerAngles = jockeyAngles;
			gRunJockeyAnimator[i] = (Animator)gRunJockey[i].GetComponent("Animator");
		}
		// Both tables start at slot 1 and slot 0 is not set here. Slots 1 to 8 pair horse and
		// rider clips by name, but the horse table stops at 11 with three stand clips while the
		// rider table runs to 17 with four extra speed clips and five stand clips, so indices past
		// 8 do not line up between the two tables.
		RunV.gRunHorseAction[1] = "RaceHsAddSp01";
		RunV.gRunHorseAction[2] = "RaceHsAddSp02";
		RunV.gRunHorseAction[3] = "RaceHsSlowDn";
		RunV.gRunHorseAction[4] = "RaceHsSp01TurnLA";
		RunV.gRunHorseAction[5] = "RaceHsSp01TurnLB";
		RunV.gRunHorseAction[6] = "RaceHsSp01TurnRA";
		RunV.gRunHorseAction[7] = "RaceHsSp01TurnRB";
		RunV.gRunHorseAction[8] = "RaceHSAddSp03";
		RunV.gRunHorseAction[9] = "RaceHsStandA";
		RunV.gRunHorseAction[10] = "RaceHsStandB";
		RunV.gRunHorseAction[11] = "RaceHsStandE";
		RunV.gRunJockeyAction[1] = "RidAddSp01";
		RunV.gRunJockeyAction[2] = "RidAddSp02";
		RunV.gRunJockeyAction[3] = "RidSlowDn";
		RunV.gRunJockeyAction[4] = "RidSp01TurnLA";
		RunV.gRunJockeyAction[5] = "RidSp01TurnLB";
		RunV.gRunJockeyAction[6] = "RidSp01TurnRA";
		RunV.gRunJockeyAction[7] = "RidSp01TurnRB";
		RunV.gRunJockeyAction[8] = "RidAddSp03";
		RunV.gRunJockeyAction[9] = "RidAddSp03LFGA";
		RunV.gRunJockeyAction[10] = "RidAddSp03LFGB";
		RunV.gRunJockeyAction[11] = "RidAddSp03RFGA";
		RunV.gRunJockeyAction[12] = "RidAddSp03RFGB";
		RunV.gRunJockeyAction[13] = "RidStandA";
		RunV.gRunJockeyAction[14] = "RidStandB";
		RunV.gRunJockeyAction[15] = "RidStandC";
		RunV.gRunJockeyAction[16] = "RidStandD";
		RunV.gRunJockeyAction[17] = "RidStandE";
		i = 1;
		for (; i <= RunV.gNoofRacingHorse; i++)
		{
			// Every runner's action counters, flags and intervals are reset here so nothing from
			// an earlier race carries into this one.
			RunV.gRacRunActionStatus[i] = 0;
			RunV.gRacRunHorseActionNo[i] = 0;
			RunV.gRacRunJockeyActionNo[i] = 0;
			RunV.gRacRunHorseLastActionNo[i] = 0;
			RunV.gRacRunJockeyLastActionNo[i] = 0;
			RunV.gRacRunActionLast400[i] = false;
			RunV.gRacRunStartingInterval[i] = 0;
			// Random.value lies between 0 and 1 inclusive, so PubF.Int receives a value from 0 to
			// 1500; a draw of 0.4 passes 600. Each runner draws its own value, so runners differ.
			RunV.gRacRunRandomInterval[i] = PubF.Int(UnityEngine.Random.value * 1500);
			RunV.gRacRunActionStarting[i] = false;
			RunV.gRacRunActionFinish[i] = false;
			// The finish distance is the race distance scaled by 100; a 1000 race gives 100000.
			RunV.gRacRunActionFinishDistance[i] = RunV.gRacDistance * 100;
			RunV.gRacRunActionFinishNo[i] = 9991;
		}
		RunV.gRacRandomWinAction = false;
		i = 1;
		for (; i <= RunV.gNoofRacingHorse; i++)
		{
			gRunHorseRenderer[i] = GameObject.Find("Horse_Model" + i.ToString());
			// A horse texture is built only when its slot is empty, so a repeat call keeps the
			// earlier texture together with its random tint and body mark.
			if (TexHorse[i] == null)
				Prepare_HorseTexture(i);
			// Runner 1 keeps its own materials and every other runner takes runner 1's materials.
			// The .material and .materials accessors in Unity hand back per-renderer instances, so
			// the texture set on the next lines changes only runner i.
			if (i != 1)
				gRunHorseRenderer[i].GetComponent<Renderer>().sharedMaterials = gRunHorseRenderer[1].GetComponent<Renderer>().materials;
			gRunHorseRenderer[i].GetComponent<Renderer>().material.mainTexture = TexHorse[i];
			// Material slot 1 receives the hair texture, so each horse model needs at least two
			// materials.
			gRunHorseRenderer[i].GetComponent<Renderer>().materials[1]
				.SetTexture("_MainTex", TexHorseHair[i]);
		}
		Debug.Log("Jockey Object Prepare");
		// The scratch sizes come from the 128 by 128 shirt: cap 64 by 128, body 128 by 64, sleeve
		// 64 by 64, each temp texture matching its base. All seven are created again on every
		// call.
		lTexShirtBG = new Texture2D(128, 128, TextureFormat.RGBA32, false);
		lTexCap0 = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
		lTexBody0 = new Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexSleeve0 = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexTempCap = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
		lTexTempBody = new Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexTempSleeve = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		i = 1;
		for (; i <= RunV.gNoofRacingHorse; i++)
			TexJockey[i] = new Texture2D(lTexShirtBG.width, lTexShirtBG.height, TextureFormat.RGB24, false);
		i = 1;
		for (; i <= RunV.gNoofRacingHorse; i++)
		{
			// Each call overwrites the shared scratch textures, so runners must be built one after
			// another, with each finished result copied into TexJockey before the next begins.
			Prepare_JockeyTexture(i);
			gRunJockeyRenderer[i] = GameObject.Find("Ridder_Model" + i.ToString());
			gRunJockeyRenderer[i].GetComponent<Renderer>().material.mainTexture = TexJockey[i];
		}
		lHorsePointer = GameObject.Find("Hr_Pointer_obj");
		// The pointer gets the same identity-plus-90 yaw as the runners, but its position is left
		// unchanged.
		lHorsePointer.transform.rotation = Quaternion.identity;
		pointerYaw = lHorsePointer.transform.eulerAngles.y + 90;
		pointerAngles = lHorsePointer.transform.eulerAngles;
		pointerAngles.y = pointerYaw;
		lHorsePointer.transform.eulerAngles = pointerAngles;
	}

	/// <summary>
	/// Alpha-blends lTex2 onto lTex1 in place, starting lLeft pixels from the left, and returns
	/// lTex1. If either texture is null, or the overlay has more pixels than the base, lTex1 comes
	/// back unchanged. Only total pixel counts are compared, so the caller must keep lLeft plus the
	/// overlay width within the base width and the overlay inside the base vertically, or the
	/// computed index can wrap rows or leave the array. Both textures must be readable for
	/// GetPixels.
	/// </summary>
	public virtual Texture2D CombineTexNew(Texture2D lTex1, Texture2D lTex2, int lLeft, int lTop)
	{
		int overIndex;
		overIndex = default(int);
		int baseIndex;
		baseIndex = default(int);
		int x;
		x = default(int);
		int y;
		y = default(int);
		float baseWeight;
		baseWeight = default(float);
		if (lTex1 != null && lTex2 != null)
		{
			// CombineTexNew treats lTop as measured from the top edge while texture rows are
			// stored bottom-up, so the overlay's first row lands at baseRow. Example: a 256-high
			// base, a 64-high overlay and lTop 54 give baseRow = 256 - (54 + 64) = 138.
			int baseRow = lTex1.height - (lTop + lTex2.height);
			Color[] basePixels = lTex1.GetPixels();
			Color[] overPixels = lTex2.GetPixels();
			if (basePixels.Length >= overPixels.Length)
			{
				y = 0;
				for (; y < lTex2.height; y++)
				{
					x = 0;
					for (; x < lTex2.width; x++)
					{
						overIndex = x + y * lTex2.width;
						baseIndex = x + lLeft + (y + baseRow) * lTex1.width;
						// An opaque overlay pixel replaces the base pixel and a fully transparent
						// one leaves it alone. Any other alpha mixes the two: overlay red 1 at
						// alpha 0.9 over base red 0.2 gives 0.2 × 0.1 + 1 × 0.9 = 0.92.
						if (overPixels[overIndex].a == 1)
						{
							basePixels[baseIndex] = overPixels[overIndex];
							continue;
						}
						if (overPixels[overIndex].a <= 0)
							continue;
						baseWeight = 1 - overPixels[overIndex].a;
						basePixels[baseIndex].r = basePixels[baseIndex].r * baseWeight + overPixels[overIndex].r * overPixels[overIndex].a;
						basePixels[baseIndex].g = basePixels[baseIndex].g * baseWeight + overPixels[overIndex].g * overPixels[overIndex].a;
						basePixels[baseIndex].b = basePixels[baseIndex].b * baseWeight + overPixels[overIndex].b * overPixels[overIndex].a;
						// The blended pixel is forced to full opacity whatever the base alpha was.
						basePixels[baseIndex].a = 1;
					}
				}
				lTex1.SetPixels(basePixels);
				// Apply uploads the changed pixels to the GPU; without it the edited texture would
				// not show on screen.
				lTex1.Apply();
			}
		}
		return lTex1;
	}

	/// <summary>
	/// Later layers paint over earlier ones, so the order of CombineTexNew calls sets which parts
	/// cover others. The coat asset is picked by RunV.gRacHORHR for this runner and copied into a
	/// new RGBA32 texture, so blending never writes into the loaded asset itself.
	/// </summary>
	public virtual void Prepare_HorseTexture(int lHorseNo)
	{
		Texture2D coatTex;
		coatTex = null;
		Texture2D saddleTex;
		saddleTex = null;
		Texture2D layerTex;
		layerTex = null;
		coatTex = (Texture2D)Resources.Load("iR_HPHorseBody" + RunV.gRacHORHR[lHorseNo].ToString());
		TexHorse[lHorseNo] = new Texture2D(coatTex.width, coatTex.height, TextureFormat.RGBA32, false);
		TexHorse[lHorseNo] = PubF.CopyTex(TexHorse[lHorseNo], coatTex);
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], (Texture2D)Resources.Load("HorseBodyA_256"), 0, 54);
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], (Texture2D)Resources.Load("HorseBodyB_256"), 147, 202);
		saddleTex = (Texture2D)Resources.Load("RacingObj_A_256");
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], saddleTex, 100, 17);
		// The runner number gets a "0" prefix and goes through PubF.Right with a length of 2 to
		// form the asset name. Init_Texture reassigns its own parameter, so saddleTex is not
		// changed by this call.
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], Init_Texture(saddleTex, "RacingObj_B" + PubF.Right("0" + lHorseNo.ToString(), 2) + "_256", 25), 130, 54);
		int color;
		// One random colour is drawn per horse and used for both the Ea and Fa layers so they
		// match. The Ga layer always uses colour 2. The untinted "b" layers go on top of their
		// tinted "a" partners at the same offsets.
		color = (int)(PubF.Int(UnityEngine.Random.value * 8) + 1);
		layerTex = (Texture2D)Resources.Load("RacingObj_Ea01_256");
		layerTex = PubF.TexAddcolor(layerTex, getJockeyColor2(color));
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 0, 0);
		// Each overlay is released with Resources.UnloadAsset right after it is blended in, before
		// the next one is loaded.
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		layerTex = (Texture2D)Resources.Load("RacingObj_Eb01_256");
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 0, 0);
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		layerTex = (Texture2D)Resources.Load("RacingObj_Fa01_256");
		layerTex = PubF.TexAddcolor(layerTex, getJockeyColor2(color));
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 109, 165);
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		layerTex = (Texture2D)Resources.Load("RacingObj_Fb01_256");
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 109, 165);
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		layerTex = (Texture2D)Resources.Load("RacingObj_Ga01_256");
		layerTex = PubF.TexAddcolor(layerTex, getJockeyColor2(2));
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 116, 23);
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		layerTex = (Texture2D)Resources.Load("RacingObj_Gb01_256");
		TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 116, 23);
		Resources.UnloadAsset(layerTex);
		layerTex = null;
		int bodyMark;
		bodyMark = (int)(PubF.Int(UnityEngine.Random.value * 5) + 1);
		// If the drawn mark falls outside 1 to 5, this check skips it and the horse gets no body
		// mark.
		if (bodyMark >= 1 && bodyMark <= 5)
		{
			layerTex = (Texture2D)Resources.Load("texture_body_" + bodyMark.ToString() + "_256");
			TexHorse[lHorseNo] = CombineTexNew(TexHorse[lHorseNo], layerTex, 98, 21);
			Resources.UnloadAsset(layerTex);
			layerTex = null;
		}
		// The hair texture is the loaded asset itself, not a copy, so every runner with the same
		// RunV.gRacHORHair value shares one texture.
		TexHorseHair[lHorseNo] = (Texture2D)Resources.Load("HorseHair" + RunV.gRacHORHair[lHorseNo].ToString());
		coatTex = null;
		saddleTex = null;
	}

	public virtual Color getJockeyColor2(int lColor)
	{
		return getJockeyColor2(lColor, false);
	}

	/// <summary>
	/// Tints with alpha 0.9 for colours 1 to 8; any other number gives white, the same as 2. With
	/// lRev the RGB channels are inverted and alpha is kept, so colour 3 (1, 0.5, 0.5) becomes (0,
	/// 0.5, 0.5).
	/// </summary>
	public virtual Color getJockeyColor2(int lColor, bool lRev)
	{
		Color result;
		result = default(Color);
		switch (lColor)
		{
		case 1:
			result = new Color(0, 0, 0, 0.9f);
			break;
		case 2:
			result = new Color(1, 1, 1, 0.9f);
			break;
		case 3:
			result = new Color(1, 0.5f, 0.5f, 0.9f);
			break;
		case 4:
			result = new Color(0.5f, 1, 0.5f, 0.9f);
			break;
		case 5:
			result = new Color(0.5f, 0.5f, 1, 0.9f);
			break;
		case 6:
			result = new Color(1, 0.5f, 1, 0.9f);
			break;
		case 7:
			result = new Color(1, 1, 0.5f, 0.9f);
			break;
		case 8:
			result = new Color(0.5f, 1, 1, 0.9f);
			break;
		default:
			result = new Color(1, 1, 1, 0.9f);
			break;
		}
		if (lRev)
		{
			result.r = 1 - result.r;
			result.g = 1 - result.g;
			result.b = 1 - result.b;
		}
		return result;
	}

	/// <summary>
	/// Returns a new RGBA32 texture sized from the loaded resource, filled from it and tinted with
	/// opaque white. The source asset is then unloaded. The parameter is reassigned locally, so the
	/// caller's variable is untouched unless the caller assigns the return value. The resource must
	/// exist, because its width is read without a null check.
	/// </summary>
	public static Texture2D Init_Texture(Texture2D lTexture, string lTexFile, int lColour)
	{
		Texture2D loadedTex;
		loadedTex = null;
		loadedTex = (Texture2D)Resources.Load(lTexFile);
		lTexture = new Texture2D(loadedTex.width, loadedTex.height, TextureFormat.RGBA32, false);
		PubF.CopyTex(lTexture, loadedTex);
		lTexture = PubF.TexAddcolor(lTexture, new Color(1, 1, 1, 1));
		Resources.UnloadAsset(loadedTex);
		loadedTex = null;
		return lTexture;
	}

	/// <summary>
	/// Cap, body and sleeve are each built the same way: a base layer tinted with colour 0, then
	/// optional style layers "-1" and "-2" tinted with colours 1 and 2 and laid over it. Styles and
	/// colours come from the StartupF tables indexed by RunV.gRacNo and this runner.
	/// </summary>
	public virtual void Prepare_JockeyTexture(int lHorseNo)
	{
		Texture2D texture2D;
		texture2D = null;
		PubF.CopyTex(lTexShirtBG, (Texture2D)Resources.Load("Rd_Layer0"));
		PubF.CopyTex(lTexCap0, (Texture2D)Resources.Load("Cap0"));
		lTexCap0 = PubF.TexAddcolor(lTexCap0, getJockeyColor(StartupF.gSRunCapColour0[RunV.gRacNo, lHorseNo]));
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Cap" + StartupF.gSRunCapStyle[RunV.gRacNo, lHorseNo].ToString() + "-1");
		// When a style has no "-1" or "-2" resource, Load returns null and that layer is skipped,
		// so the piece keeps only its base colour.
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempCap, texture2D);
			lTexTempCap = PubF.TexAddcolor(lTexTempCap, getJockeyColor(StartupF.gSRunCapColour1[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
		}
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Cap" + StartupF.gSRunCapStyle[RunV.gRacNo, lHorseNo].ToString() + "-2");
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempCap, texture2D);
			lTexTempCap = PubF.TexAddcolor(lTexTempCap, getJockeyColor(StartupF.gSRunCapColour2[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
		}
		PubF.CopyTex(lTexBody0, (Texture2D)Resources.Load("Body0"));
		lTexBody0 = PubF.TexAddcolor(lTexBody0, getJockeyColor(StartupF.gSRunBodyColour0[RunV.gRacNo, lHorseNo]));
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Body" + StartupF.gSRunBodyStyle[RunV.gRacNo, lHorseNo].ToString() + "-1");
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempBody, texture2D);
			lTexTempBody = PubF.TexAddcolor(lTexTempBody, getJockeyColor(StartupF.gSRunBodyColour1[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
		}
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Body" + StartupF.gSRunBodyStyle[RunV.gRacNo, lHorseNo].ToString() + "-2");
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempBody, texture2D);
			lTexTempBody = PubF.TexAddcolor(lTexTempBody, getJockeyColor(StartupF.gSRunBodyColour2[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
		}
		PubF.CopyTex(lTexSleeve0, (Texture2D)Resources.Load("Sleeve0"));
		lTexSleeve0 = PubF.TexAddcolor(lTexSleeve0, getJockeyColor(StartupF.gSRunSleeveColour0[RunV.gRacNo, lHorseNo]));
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Sleeve" + StartupF.gSRunSleeveStyle[RunV.gRacNo, lHorseNo].ToString() + "-1");
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempSleeve, texture2D);
			lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, getJockeyColor(StartupF.gSRunSleeveColour1[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
		}
		texture2D = null;
		texture2D = (Texture2D)Resources.Load("Sleeve" + StartupF.gSRunSleeveStyle[RunV.gRacNo, lHorseNo].ToString() + "-2");
		if (texture2D != null)
		{
			PubF.CopyTex(lTexTempSleeve, texture2D);
			lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, getJockeyColor(StartupF.gSRunSleeveColour2[RunV.gRacNo, lHorseNo]));
			PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
		}
		// The finished silks start from the shirt background. The cap and sleeve go in at the
		// given x offsets, and the body goes half the shirt height (64 for a 128-pixel shirt) from
		// the origin used by PubF.CombineTex.
		TexJockey[lHorseNo] = PubF.CopyTex(TexJockey[lHorseNo], lTexShirtBG);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexCap0, 0, 0);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexBody0, 0, lTexShirtBG.height / 2);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexSleeve0, 36, 0);
	}

	/// <summary>
	/// Opaque colours for numbers 1 to 23. Any other number, including 0, falls to the default
	/// black, the same as 1.
	/// </summary>
	public virtual Color getJockeyColor(int lColor)
	{
		Color result;
		result = default(Color);
		switch (lColor)
		{
		case 1:
			result = new Color(0, 0, 0, 1);
			break;
		case 2:
			result = new Color(0.29412f, 0.29412f, 0.2549f, 1);
			break;
		case 3:
			result = new Color(0.09803f, 0.09803f, 0, 1);
			break;
		case 4:
			result = new Color(0, 0.2549f, 0.09803f, 1);
			break;
		case 5:
			result = new Color(0, 0.90196f, 0.90196f, 1);
			break;
		case 6:
			result = new Color(0.21568f, 0.88235f, 0.7647f, 1);
			break;
		case 7:
			result = new Color(1, 0.21568f, 0.88235f, 1);
			break;
		case 8:
			result = new Color(0.64705f, 0, 0.68627f, 1);
			break;
		case 9:
			result = new Color(0.88235f, 0.64705f, 1, 1);
			break;
		case 10:
			result = new Color(0.84313f, 0.84313f, 0.19607f, 1);
			break;
		case 11:
			result = new Color(0.49019f, 0.09803f, 0, 1);
			break;
		case 12:
			result = new Color(0.88235f, 0.7647f, 0.49019f, 1);
			break;
		case 13:
			result = new Color(0.2f, 0.19803f, 0, 1);
			break;
		case 14:
			result = new Color(0.49804f, 1, 0.49804f, 1);
			break;
		case 15:
			result = new Color(0, 0, 1, 1);
			break;
		case 16:
			result = new Color(0, 0.21568f, 1, 1);
			break;
		case 17:
			result = new Color(0, 0, 0.39215f, 1);
			break;
		case 18:
			result = new Color(0, 0.49804f, 1, 1);
			break;
		case 19:
			result = new Color(0.2549f, 0.74509f, 1, 1);
			break;
		case 20:
			result = new Color(0.72549f, 0.72549f, 0.72549f, 1);
			break;
		case 21:
			result = new Color(1, 0.2549f, 0, 1);
			break;
		case 22:
			result = new Color(0.0902f, 0.26667f, 0.74118f, 1);
			break;
		case 23:
			result = new Color(0, 0.47451f, 0.28235f, 1);
			break;
		default:
			result = new Color(0, 0, 0, 1);
			break;
		}
		return result;
	}

	public virtual void Prepare_Lugger()
	{
		ObjLugger_W_Race1000 = GameObject.Find("Lugger_W_Race1000");
		ObjLugger_W_Race1800 = GameObject.Find("Lugger_W_Race1800");
		// A 1000 race shows the first object, a 1600 or 1800 race shows the second, and any other
		// distance hides both. The fields are cleared afterwards, so later code must find the
		// objects again.
		if (RunV.gRacDistance == 1000)
			ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = true;
		else
			ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = false;
		if (RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800)
			ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = true;
		else
			ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = false;
		ObjLugger_W_Race1000 = null;
		ObjLugger_W_Race1800 = null;
	}

	public virtual void Prepare_Lugger_HV()
	{
	}

	public virtual void Prepare_Tree_HV()
	{
	}

	public virtual void Prepare_Lamp_HV()
	{
	}

	public virtual void Prepare_HVGate()
	{
	}

	public virtual void Prepare_Building()
	{
	}

	public virtual void Prepare_Land()
	{
	}

	public virtual void Prepare_Land_HV()
	{
	}

	public virtual void SharedMaterialSameName(GameObject lSourceObj, string lName, GameObject lTargetObj)
	{
	}
}
