/*
 * Builds the 3D scene of one tower floor from the 6×6 MazeBlockData grid, then places the start,
 * key, door, items, monsters and traps on it, and drives the floor's HUD texts and panel toggles.
 * FC_TowerFloorObjectPut must run first: it instantiates edge floors, outer walls and each block's
 * 8×8 chips, and it fills TowerFloorGridObjData (48×48 cells) and LastPutBlockData, which
 * FC_FloorPlacementWalkable and FC_TowerFloorMinimapSet read. The placement calls share the
 * fnPosX/fnPosY slot list; fnPlaceNo 0 clears it and takes slot 0, and later cells keep their
 * distance from that start cell. Grid cell (gX, gY) sits at world (gX*200+100, gY*200+100), so
 * each 1600-unit block spans 8 cells.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using System;
using System.Security;

using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class TowerOfMevius : MonoBehaviour {
    /// <summary>
    /// Clears the cell grid, lays RayFloor strips along the edges, places two bands and two sides
    /// of Mapchip07 outer walls, then for each of the 36 blocks picks a chip layout, copies it into
    /// TowerFloorGridObjData and instantiates its floor, wall and accessory pieces.
    /// </summary>
    public virtual  void  FC_TowerFloorObjectPut(){
        System.Int32 fnBlock = default(System.Int32);
        System.Int32 x = default(System.Int32);
        System.Int32 y = default(System.Int32);
        System.Int32 gx = default(System.Int32);
        System.String strMapChipName = null;
        System.String fnObjData;
        System.String fnObjName;
        System.Int32 sx = default(System.Int32);
        System.Int32 sy = default(System.Int32);
        System.Int32 sz = default(System.Int32);
        System.Int32 i = default(System.Int32);
        System.Int32 j = default(System.Int32);
        System.Int32 rr;
        System.Int32 rnd;
        System.Int32 fnMapChip;
        System.Int32 fnMapChipRote = default(System.Int32);
        // fnFloorAccRnd holds the accessory roll for the current cell, or 0 when that cell gets no
        // accessory.
        System.Int32 fnFloorAccRnd = 0;
        System.String strFloorAccName = null;
        System.String strFloorAccResName = null;
        // Restarting the accessory counter here means the first accessory of each build gets
        // number 1.
        fnFloorAccAll = 0;
        { y=1;for(;y <= 47;y++){
            { fnBlock=1;for(;fnBlock <= 47;fnBlock++){ TowerFloorGridObjData[fnBlock, y] = 0; } }
        } }
        // Left and right edge strips. gx stays 0 and i counts both strips of every row, so the
        // first strip of each pair gets odd i (1, 3, …, 15) and the second gets even i (2, …, 16).
        gx = 0;
        i = 0;
        { sy=0;for(;sy <= 7;sy++){
            fnObjData = "CreateChip";
            i++;
            // The trailing i keeps names unique. For example, gx 0, sy 3, second strip gives
            // "ray-floor03-8".
            fnObjName = "ray-floor" + gx + sy + "-" + i;
            // For every listed size the odd-i strips at x 10400 are hidden, and the even-i strips
            // at x -800 are kept only up to a row limit. For 2x2 and 3x2, i 2–8 survive, which is
            // rows sy 0–3. A size that is not listed hides nothing, so all 16 strips appear.
            if(fnMazeSize == "2x2" || fnMazeSize == "3x2"){
                if(sy >= 4 || i >= 9 || i == 1 || i == 3 || i == 5 || i == 7){
                    fnObjData = "Not";
                }
            }else{
                // For 2x3, 3x3 and 4x3 the kept strips are even i 2–10, which is rows sy 0–4.
                if(fnMazeSize == "2x3" || fnMazeSize == "3x3" || fnMazeSize == "4x3"){
                    if(sy >= 5 || i >= 11 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9){
                        fnObjData = "Not";
                    }
                }else{
                    // For 3x4 and 4x4 the kept strips are even i 2–12, which is rows sy 0–5.
                    if(fnMazeSize == "3x4" || fnMazeSize == "4x4"){
                        if(sy >= 6 || i >= 13 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 11){
                            fnObjData = "Not";
                        }
                    }else{
                        // 5x5 has no row test; only i >= 15 and the odd values hide strips,
                        // leaving even i 2–14, which is rows 0–6.
                        if(fnMazeSize == "5x5"){
                            if(i >= 15 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 11 || i == 13){
                                fnObjData = "Not";
                            }
                        }
                    }
                }
            }
            if(fnObjData == "CreateChip"){
                // First strip of the pair: x = (0-6)*-1600+800 = 10400, and z = sy*1600-800, so sy
                // 0 gives -800 and sy 7 gives 10400.
                FC_LoadObjectCNX("RayFloor", fnObjName, (gx - 6) * -1600 + 800, -10, sy * 1600 - 800, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            }
            fnObjData = "CreateChip";
            i++;
            fnObjName = "ray-floor" + gx + sy + "-" + i;
            if(fnMazeSize == "2x2" || fnMazeSize == "3x2"){
                if(sy >= 4 || i >= 9 || i == 1 || i == 3 || i == 5 || i == 7){
                    fnObjData = "Not";
                }
            }else{
                if(fnMazeSize == "2x3" || fnMazeSize == "3x3" || fnMazeSize == "4x3"){
                    if(sy >= 5 || i >= 11 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9){
                        fnObjData = "Not";
                    }
                }else{
                    if(fnMazeSize == "3x4" || fnMazeSize == "4x4"){
                        if(sy >= 6 || i >= 13 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 11){
                            fnObjData = "Not";
                        }
                    }else{
                        if(fnMazeSize == "5x5"){
                            if(i >= 15 || i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 11 || i == 13){
                                fnObjData = "Not";
                            }
                        }
                    }
                }
            }
            if(fnObjData == "CreateChip"){
                // Second strip: x = (0+1)*-1600+800 = -800, one block width beyond the block that
                // starts at x 0.
                FC_LoadObjectCNX("RayFloor", fnObjName, (gx + 1) * -1600 + 800, -10, sy * 1600 - 800, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            }
        } }
        // Bottom and top edge strips along x = 1600*gx-800 (800 to 8800). Again, the first strip
        // of each gx gets odd i and the second gets even i.
        sy = 0;
        i = 0;
        { gx=1;for(;gx <= 6;gx++){
            fnObjData = "CreateChip";
            i++;
            fnObjName = "ray-floor" + gx + sy + "-" + i;
            // Here the even-i strips (top, z 10400) are hidden for every listed size. The odd-i
            // bottom strips at z -800 are kept up to a column limit: 2x2/2x3 keep gx 1–3, the 3x
            // sizes keep gx 1–4, the 4x sizes keep gx 1–5, and 5x5 keeps all six. An unlisted size
            // keeps all twelve strips.
            if(fnMazeSize == "2x2" || fnMazeSize == "2x3"){
                if(gx >= 4 || i >= 6 || i == 2 || i == 4){
                    fnObjData = "Not";
                }
            }else{
                if(fnMazeSize == "3x2" || fnMazeSize == "3x3" || fnMazeSize == "3x4"){
                    if(gx >= 5 || i >= 8 || i == 2 || i == 4 || i == 6){
                        fnObjData = "Not";
                    }
                }else{
                    if(fnMazeSize == "4x3" || fnMazeSize == "4x4"){
                        if(gx >= 6 || i >= 10 || i == 2 || i == 4 || i == 6 || i == 8){
                            fnObjData = "Not";
                        }
                    }else{
                        if(fnMazeSize == "5x5"){
                            if(i >= 12 || i == 2 || i == 4 || i == 6 || i == 8 || i == 10){
                                fnObjData = "Not";
                            }
                        }
                    }
                }
            }
            if(fnObjData == "CreateChip"){
                // sy is 0 here, so z = 1600*0-800 = -800.
                FC_LoadObjectCNX("RayFloor", fnObjName, (1600 * gx - 800) + 0, -10, 1600 * sy - 800, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            }
            fnObjData = "CreateChip";
            i++;
            fnObjName = "ray-floor" + gx + sy + "-" + i;
            if(fnMazeSize == "2x2" || fnMazeSize == "2x3"){
                if(gx >= 4 || i >= 6 || i == 2 || i == 4){
                    fnObjData = "Not";
                }
            }else{
                if(fnMazeSize == "3x2" || fnMazeSize == "3x3" || fnMazeSize == "3x4"){
                    if(gx >= 5 || i >= 8 || i == 2 || i == 4 || i == 6){
                        fnObjData = "Not";
                    }
                }else{
                    if(fnMazeSize == "4x3" || fnMazeSize == "4x4"){
                        if(gx >= 6 || i >= 10 || i == 2 || i == 4 || i == 6 || i == 8){
                            fnObjData = "Not";
                        }
                    }else{
                        if(fnMazeSize == "5x5"){
                            if(i >= 12 || i == 2 || i == 4 || i == 6 || i == 8 || i == 10){
                                fnObjData = "Not";
                            }
                        }
                    }
                }
            }
            if(fnObjData == "CreateChip"){
                // Same column with 11200 added, so z = 10400.
                FC_LoadObjectCNX("RayFloor", fnObjName, (1600 * gx - 800) + 0, -10, (1600 * sy - 800) + 11200, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            }
        } }
        // i restarts at 0 and keeps counting through both wall loops, so names stay distinct where
        // gx and y concatenate alike. For example, gx -1 with y 1 gives "outerwall-11" in both
        // loops, and only the suffix tells them apart.
        i = 0;
        { y=0;for(;y <= 7;y++){
            { gx=-8;for(;gx <= 55;gx++){
                i++;
                fnObjName = "outerwall" + gx + y + "-" + i;
                // Lower band of 64 columns (gx -8 to 55, x -1500 to 11100) by 8 rows at z -100
                // down to -1500.
                FC_LoadObjectCNX("Mapchip07", fnObjName, (gx * 200 + 100) + 0, 0, (-200 * y - 100) + 0, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
                i++;
                fnObjName = "outerwall" + gx + y + "-" + i;
                // Upper band with the same columns at z 11100 down to 9700. It sits above the top
                // block row, which ends at z 9600.
                FC_LoadObjectCNX("Mapchip07", fnObjName, (gx * 200 + 100) + 0, 0, (-200 * y - 100) + 11200, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            } }
        } }
        { y=0;for(;y <= 47;y++){
            { gx=-8;for(;gx <= -1;gx++){
                i++;
                fnObjName = "outerwall" + gx + y + "-" + i;
                // Side walls have 8 columns on each side for 48 rows. z = 9500-200*y runs from
                // 9500 down to 100, matching grid rows 47 to 0. This side covers x -1500 to -100.
                FC_LoadObjectCNX("Mapchip07", fnObjName, gx * 200 + 100, 0, ((-200 * y - 100) + 11200) - 1600, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
                i++;
                fnObjName = "outerwall" + gx + y + "-" + i;
                // (gx+56) turns gx -8…-1 into 48…55, giving x 9700 to 11100, just past grid column
                // 47 at x 9500.
                FC_LoadObjectCNX("Mapchip07", fnObjName, (gx + 56) * 200 + 100, 0, ((-200 * y - 100) + 11200) - 1600, 0, 0, 0);
                FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
            } }
        } }
        { sy=1;for(;sy <= 6;sy++){
            { gx=1;for(;gx <= 6;gx++){
                // rr is the block code, and the chain below turns it into a layout index for
                // ArrayFloorChipData. Codes 1–6 pick rr or rr+10, and codes 7–10 pick rr+10 or
                // rr+18, each 50/50 because the int Random.Range(0, 2) returns 0 or 1. Codes 11–14
                // map to rr+10, code 99 maps to 9, and anything else maps to 0. For example, rr 8
                // yields 18 or 26.
                rr = MazeBlockData[gx, sy];
                if(rr == 1){
                    rnd = UnityEngine.Random.Range(0, 2);
                    if(rnd == 0){
                        fnMapChip = 1;
                    }else{
                        fnMapChip = 11;
                    }
                }else{
                    if(rr == 2){
                        rnd = UnityEngine.Random.Range(0, 2);
                        if(rnd == 0){
                            fnMapChip = 2;
                        }else{
                            fnMapChip = 12;
                        }
                    }else{
                        if(rr == 3){
                            rnd = UnityEngine.Random.Range(0, 2);
                            if(rnd == 0){
                                fnMapChip = 3;
                            }else{
                                fnMapChip = 13;
                            }
                        }else{
                            if(rr == 4){
                                rnd = UnityEngine.Random.Range(0, 2);
                                if(rnd == 0){
                                    fnMapChip = 4;
                                }else{
                                    fnMapChip = 14;
                                }
                            }else{
                                if(rr == 5){
                                    rnd = UnityEngine.Random.Range(0, 2);
                                    if(rnd == 0){
                                        fnMapChip = 5;
                                    }else{
                                        fnMapChip = 15;
                                    }
                                }else{
                                    if(rr == 6){
                                        rnd = UnityEngine.Random.Range(0, 2);
                                        if(rnd == 0){
                                            fnMapChip = 6;
                                        }else{
                                            fnMapChip = 16;
                                        }
                                    }else{
                                        if(rr == 7){
                                            rnd = UnityEngine.Random.Range(0, 2);
                                            if(rnd == 0){
                                                fnMapChip = 17;
                                            }else{
                                                fnMapChip = 25;
                                            }
                                        }else{
                                            if(rr == 8){
                                                rnd = UnityEngine.Random.Range(0, 2);
                                                if(rnd == 0){
                                                    fnMapChip = 18;
                                                }else{
                                                    fnMapChip = 26;
                                                }
                                            }else{
                                                if(rr == 9){
                                                    rnd = UnityEngine.Random.Range(0, 2);
                                                    if(rnd == 0){
                                                        fnMapChip = 19;
                                                    }else{
                                                        fnMapChip = 27;
                                                    }
                                                }else{
                                                    if(rr == 10){
                                                        rnd = UnityEngine.Random.Range(0, 2);
                                                        if(rnd == 0){
                                                            fnMapChip = 20;
                                                        }else{
                                                            fnMapChip = 28;
                                                        }
                                                    }else{
                                                        if(rr == 11){
                                                            fnMapChip = 21;
                                                        }else{
                                                            if(rr == 12){
                                                                fnMapChip = 22;
                                                            }else{
                                                                if(rr == 13){
                                                                    fnMapChip = 23;
                                                                }else{
                                                                    if(rr == 14){
                                                                        fnMapChip = 24;
                                                                    }else{
                                                                        if(rr == 15){
                                                                            // Code 15 chooses among five layouts (7, 8, 10, 29,
                                                                            // 30). Range(0, 5) returns 0–4, so each has a
                                                                            // one-in-five chance.
                                                                            rnd = UnityEngine.Random.Range(0, 5);
                                                                            if(rnd == 0){
                                                                                fnMapChip = 7;
                                                                            }else{
                                                                                if(rnd == 1){
                                                                                    fnMapChip = 8;
                                                                                }else{
                                                                                    if(rnd == 2){
                                                                                        fnMapChip = 10;
                                                                                    }else{
                                                                                        if(rnd == 3){
                                                                                            fnMapChip = 29;
                                                                                        }else{
                                                                                            fnMapChip = 30;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }else{
                                                                            if(rr == 99){
                                                                                fnMapChip = 9;
                                                                            }else{
                                                                                fnMapChip = 0;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // This stores the chosen layout, not rr, for each block; FC_TowerFloorMinimapSet
                // passes these values to the minimap.
                LastPutBlockData[gx, sy] = fnMapChip;
                System.Int32 gxb;
                System.Int32 gyb;
                strMapChipName = string.Empty;
                { y=0;for(;y <= 7;y++){
                    { x=0;for(;x <= 7;x++){
                        // Copies the layout into the 48×48 grid with the x axis mirrored. Block
                        // column gx lands on grid columns (6-gx)*8 to (6-gx)*8+7, and grid offset
                        // x reads layout column 7-x. For example, gx 6, sy 1, x 0, y 0 writes cell
                        // (0, 0) from [fnMapChip, 7, 0], and gx 1, sy 6, x 7, y 7 writes (47, 47)
                        // from [fnMapChip, 0, 7].
                        gxb = ((gx - 6) * -1 * 8) + x;
                        i = (x - 7) * -1;
                        gyb = ((sy - 1) * 8) + y;
                        j = y;
                        // The grid is filled for every block before the visibility test below, so
                        // a block hidden by fnMazeSize still has its cell values.
                        TowerFloorGridObjData[gxb, gyb] = UnityScript.Lang.UnityBuiltins.parseInt(ArrayFloorChipData[fnMapChip, i, j]);
                    } }
                } }
                // Decides whether this block's floor and chips are instantiated. Each listed size
                // keeps blocks with gx above a lower limit and sy below an upper one; for example,
                // 2x2 keeps gx 4–6 and sy 1–3. Only these seven sizes hide blocks, so 5x5 or any
                // other value builds all 36.
                fnObjData = "CreateChip";
                fnObjName = "ray-floor" + gx + sy;
                if(fnMazeSize == "2x2"){
                    if(gx <= 3 || sy >= 4){
                        fnObjData = "Not";
                    }
                }else{
                    if(fnMazeSize == "2x3"){
                        if(gx <= 3 || sy >= 5){
                            fnObjData = "Not";
                        }
                    }else{
                        if(fnMazeSize == "3x2"){
                            if(gx <= 2 || sy >= 4){
                                fnObjData = "Not";
                            }
                        }else{
                            if(fnMazeSize == "3x3"){
                                if(gx <= 2 || sy >= 5){
                                    fnObjData = "Not";
                                }
                            }else{
                                if(fnMazeSize == "3x4"){
                                    if(gx <= 2 || sy >= 6){
                                        fnObjData = "Not";
                                    }
                                }else{
                                    if(fnMazeSize == "4x3"){
                                        if(gx <= 1 || sy >= 5){
                                            fnObjData = "Not";
                                        }
                                    }else{
                                        if(fnMazeSize == "4x4"){
                                            if(gx <= 1 || sy >= 6){
                                                fnObjData = "Not";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if(fnObjData == "CreateChip"){
                    // RayFloor sits at the block centre at y -10; for example, gx 6, sy 1 gives
                    // (800, 800).
                    FC_LoadObjectCNX("RayFloor", fnObjName, (gx - 6) * -1600 + 800, -10, sy * 1600 - 800, 0, 0, 0);
                    FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
                }
                { y=0;for(;y < FloorChipDataSY;y++){
                    { x=0;for(;x < FloorChipDataSX;x++){
                        // The layout is read here as [fnMapChip, x, y] without flipping, and sx
                        // below does the mirroring instead. As a result, each piece lands on the
                        // grid cell the copy above assigned to it.
                        fnBlock = UnityScript.Lang.UnityBuiltins.parseInt(ArrayFloorChipData[fnMapChip, x, y]);
                        // Value 1 is a plain floor tile (Mapchip01, no rotation). Values of 2 or
                        // more get a prefab and rotation below, and 0 places nothing.
                        if(fnBlock == 1){
                            strMapChipName = "Mapchip01";
                            fnMapChipRote = 0;
                            fnObjName = "floorchip" + gx + sy + "-" + x + y;
                        }else{
                            fnFloorAccRnd = UnityEngine.Random.Range(1, 200);
                        }
                        // Rolls 1–199 for every cell. A roll of 1–20 (20 of 199) claims the next
                        // accessory number and picks accessory resource 1–20 by the roll itself.
                        // The object is only created on a value-1 tile in a visible block, so the
                        // counter can advance without a matching object.
                        fnFloorAccRnd = UnityEngine.Random.Range(1, 200);
                        if(fnFloorAccRnd >= 1 && fnFloorAccRnd <= 20){
                            fnFloorAccAll++;
                            strFloorAccName = "floorAcce" + FC_StringValueZero(fnFloorAccAll, 4);
                            strFloorAccResName = "flooracc/flooracc" + FC_StringValueZero(fnFloorAccRnd, 2);
                        }else{
                            fnFloorAccRnd = 0;
                        }
                        // Wall values share four prefabs turned by rotation. Values 2, 4, 10 and 8
                        // are Mapchip04 at 0, 90, 180 and 270; values 3, 7, 9 and 5 are Mapchip03
                        // at the same angles. 11–12 use Mapchip05, 13–16 use Mapchip06, 6 uses
                        // Mapchip07 and 17 uses Mapchip02.
                        if(fnBlock >= 2){
                            if(fnBlock == 2){
                                strMapChipName = "Mapchip04";
                                fnMapChipRote = 0;
                            }else{
                                if(fnBlock == 3){
                                    strMapChipName = "Mapchip03";
                                    fnMapChipRote = 0;
                                }else{
                                    if(fnBlock == 4){
                                        strMapChipName = "Mapchip04";
                                        fnMapChipRote = 90;
                                    }else{
                                        if(fnBlock == 5){
                                            strMapChipName = "Mapchip03";
                                            fnMapChipRote = 270;
                                        }else{
                                            if(fnBlock == 6){
                                                strMapChipName = "Mapchip07";
                                                fnMapChipRote = 0;
                                            }else{
                                                if(fnBlock == 7){
                                                    strMapChipName = "Mapchip03";
                                                    fnMapChipRote = 90;
                                                }else{
                                                    if(fnBlock == 8){
                                                        strMapChipName = "Mapchip04";
                                                        fnMapChipRote = 270;
                                                    }else{
                                                        if(fnBlock == 9){
                                                            strMapChipName = "Mapchip03";
                                                            fnMapChipRote = 180;
                                                        }else{
                                                            if(fnBlock == 10){
                                                                strMapChipName = "Mapchip04";
                                                                fnMapChipRote = 180;
                                                            }else{
                                                                if(fnBlock == 11){
                                                                    strMapChipName = "Mapchip05";
                                                                    fnMapChipRote = 0;
                                                                }else{
                                                                    if(fnBlock == 12){
                                                                        strMapChipName = "Mapchip05";
                                                                        fnMapChipRote = 90;
                                                                    }else{
                                                                        if(fnBlock == 13){
                                                                            strMapChipName = "Mapchip06";
                                                                            fnMapChipRote = 0;
                                                                        }else{
                                                                            if(fnBlock == 14){
                                                                                strMapChipName = "Mapchip06";
                                                                                fnMapChipRote = 90;
                                                                            }else{
                                                                                if(fnBlock == 15){
                                                                                    strMapChipName = "Mapchip06";
                                                                                    fnMapChipRote = 180;
                                                                                }else{
                                                                                    if(fnBlock == 16){
                                                                                        strMapChipName = "Mapchip06";
                                                                                        fnMapChipRote = 270;
                                                                                    }else{
                                                                                        if(fnBlock == 17){
                                                                                            strMapChipName = "Mapchip02";
                                                                                            fnMapChipRote = 0;
                                                                                        }else{
                                                                                            strMapChipName = string.Empty;
                                                                                            fnObjName = string.Empty;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Any value of 2 or more ends up named floorwall plus value, block and
                            // cell, replacing the name set in the chain above.
                            fnObjName = "floorwall" + fnBlock + "-" + gx + sy + "-" + x + y;
                        }
                        if(fnBlock > 0 && fnObjData == "CreateChip"){
                            // World position of the cell: sx = (6-gx)*1600 + 1500 - 200x and sz =
                            // (sy-1)*1600 + 200y + 100. These equal gridX*200+100 and
                            // gridY*200+100. For example, gx 6, sy 1, x 0, y 0 gives (1500, 100),
                            // which is grid cell (7, 0).
                            sx = (x * -200 + 100) + ((gx - 6) * -1600 + 1400);
                            sz = (y * 200) + ((sy - 1) * 1600) + 100;
                            FC_LoadObjectCNX(strMapChipName, fnObjName, sx, 0, sz, 0, fnMapChipRote, 0);
                            FC_NestleObject(fnObjName, "TowerMap/CreateFloor/Mapchips");
                        }
                        // Accessories reuse sx, sz and rotation from the tile just placed, because
                        // value 1 always passes the fnBlock > 0 branch first.
                        if(fnBlock == 1 && fnObjData == "CreateChip"){
                            if(fnFloorAccRnd >= 1 && fnFloorAccRnd <= 20){
                                FC_LoadObjectCNX(strFloorAccResName, strFloorAccName, sx, 0, sz, 0, fnMapChipRote, 0);
                                FC_NestleObject(strFloorAccName, "TowerMap/CreateFloor/FloorAcc");
                            }
                        }
                    } }
                } }
            } }
        } }
    }
    //フロアに配置する 0:スタート位置 1:フロアの鍵 2-7:宝箱の鍵と宝箱 8:ゴールの扉 9:コンパス 10:砂時計 11:クリスタル 12:モンスター 13:罠
    public virtual  void  FC_TowerFloorPlacement( System.Int32 fnPlaceNo ){
        System.Int32 gX = default(System.Int32);
        System.Int32 gY = default(System.Int32);
        System.Int32 k = default(System.Int32);
        System.Int32 m = default(System.Int32);
        // Both arrays are indexed by fnPlaceNo, and a rate is a percent chance because
        // Random.Range(0, 100) returns 0–99. For example, fnPlaceNo 4 has rate 15, so a golden key
        // appears on rolls 0–14.
        System.String[] fnItemNames = { "", "", "copperkey", "silverkey", "goldenkey", "copperbox", "silverbox", "goldenbox" };
        System.Int32[] fnItemRates = { 0, 0, 50, 30, 15, 50, 30, 15, 0, 50, 40 };
        System.Int32[] fnNextX = { 0, 1, 0, -1 };//隣のマス　北・東・南・西
        System.Int32[] fnNextY = { 1, 0, -1, 0 };
        // This must be the first call for a floor. Clearing the 45 slots to -1 frees them, the
        // next cell picked lands in slot 0, and every later placement keeps its distance from that
        // slot.
        if(fnPlaceNo == 0){
            { k=0;for(;k < 45;k++){ fnPosX[k] = -1; fnPosY[k] = -1; } }
            FC_FloorPlacementCell(0, out gX, out gY);
            // This is the grid-to-world conversion used throughout: cell centre = index*200+100,
            // so cell (3, 5) becomes (700, 0, 1100).
            PlayerPos.transform.position = new Vector3(gX * 200 + 100, 0, gY * 200 + 100);
            PlayerPos.transform.eulerAngles = new Vector3(0, 0, 0);
            FC_PlayerPositionSync();
            PlayerShadowCircle.renderer.enabled = true;
            MouseP.transform.position = new Vector3(gX * 200 + 100, MouseP.transform.position.y, gY * 200 + 100);
            MouseNaviP.transform.position = MouseP.transform.position;
            TouchPosParticle.transform.position = MouseP.transform.position;
            // Clears movement, navigation, selection, collision and attack state so none of it
            // carries over to the new start.
            P2Distance = 0; NavigateSystemOn = 0; FloorMapMouseRayFlug = 0;
            fnSelectedObject = null; fnSelectedObjectName = "";
            PlayerCollisionOn = 0; ObjectPlayerCollisionOn = 0;
            PlayerAttackMotion = 0; PlayerAttackTime = 0; CompanionAttackTime = 0; CompanionAttackMotion = 0;
            // The companion goes to the first walkable neighbour in north, east, south, west
            // order; setting k to 4 ends the loop. If no neighbour is walkable, it stays on the
            // player's cell. Its cell is not written to the slot list.
            if(CompanionAccompanying > 0){
                CompanionPos.transform.position = PlayerPos.transform.position;
                { k=0;for(;k < 4;k++){
                    if(FC_FloorPlacementWalkable(gX + fnNextX[k], gY + fnNextY[k])){
                        CompanionPos.transform.position = new Vector3((gX + fnNextX[k]) * 200 + 100, 0, (gY + fnNextY[k]) * 200 + 100);
                        k = 4;
                    }
                } }
                CompanionPos.transform.eulerAngles = new Vector3(0, 0, 0);
                CompanionNavigatePos.transform.position = CompanionPos.transform.position;
                FC_CompanionPositionSync();
                CompanionShadowCircle.renderer.enabled = true;
            }
        }else if(fnPlaceNo == 1){
            // The key keeps at least 8 cells from the start, a distance FC_FloorPlacementCell
            // halves when no cell fits. The key floats at y 10.
            FC_FloorPlacementCell(8, out gX, out gY);
            FloorKeyPos.transform.position = new Vector3(gX * 200 + 100, 10, gY * 200 + 100);
            FloorKeyPos.renderer.enabled = true;
        }else if(fnPlaceNo >= 2 && fnPlaceNo <= 7){
            // Keys and boxes each roll independently and are placed through FC_FloorPlacementItem
            // at distance 3.
            if(UnityEngine.Random.Range(0, 100) < fnItemRates[fnPlaceNo]){
                FC_FloorPlacementItem("item/" + fnItemNames[fnPlaceNo], fnItemNames[fnPlaceNo]);
            }
        }else if(fnPlaceNo == 8){
            FC_FloorPlacementCell(8, out gX, out gY);
            // The door cell is also kept in GoalDoorGridX/Y.
            GoalDoorGridX = gX;
            GoalDoorGridY = gY;
            m = 0;
            { k=0;for(;k < 4;k++){
                if(FC_FloorPlacementWalkable(gX + fnNextX[k], gY + fnNextY[k])){
                    m = k * 90;
                    k = 4;
                }
            } }
            GoalDoorMapChipPos.transform.position = new Vector3(gX * 200 + 100, 0, gY * 200 + 100);
            GoalDoorMapChipPos.transform.eulerAngles = new Vector3(0, m, 0);
            GoalDoorMapChipPos.renderer.enabled = true;
            // Only one of the two door objects is used per floor; the other is moved to (0, -500,
            // 0).
            if(BossFloor == 1){
                GoalDoor2Pos.transform.position = GoalDoorMapChipPos.transform.position;
                GoalDoor2Pos.transform.eulerAngles = GoalDoorMapChipPos.transform.eulerAngles;
                GoalDoor2Pos.renderer.enabled = true;
                GoalDoor1Pos.transform.position = new Vector3(0, -500, 0);
            }else{
                GoalDoor1Pos.transform.position = GoalDoorMapChipPos.transform.position;
                GoalDoor1Pos.transform.eulerAngles = GoalDoorMapChipPos.transform.eulerAngles;
                GoalDoor1Pos.renderer.enabled = true;
                GoalDoor2Pos.transform.position = new Vector3(0, -500, 0);
            }
            GoalDoorParticle.Play();
        }else if(fnPlaceNo == 9 || fnPlaceNo == 10){
            // The compass appears at 50% and the sandglass at 40%, from fnItemRates[9] and [10].
            if(UnityEngine.Random.Range(0, 100) < fnItemRates[fnPlaceNo]){
                if(fnPlaceNo == 9){
                    FC_FloorPlacementItem("item/compass", "compass--");
                }else{
                    FC_FloorPlacementItem("item/sandglass", "sandglass");
                }
            }
        }else if(fnPlaceNo == 11){
            //クリスタルは HoldFloorItem[11]（ボスフロアの欠片）に数えられるので、ボスフロアには置かない
            TowerCrystalMax = BossFloor == 1 ? 0 : UnityEngine.Random.Range(0, 6);
            { fnCrystals=0;for(;fnCrystals < TowerCrystalMax;fnCrystals++){
                FC_FloorPlacementItem("item/crystal", "crystal--" + fnCrystals);
            } }
        }else if(fnPlaceNo == 12){
            { k=1;for(;k <= MonsterFloorMax;k++){
                FC_FloorPlacementCell(4, out gX, out gY);
                MonsterPos[k].transform.position = new Vector3(gX * 200 + 100, 0, gY * 200 + 100);
                MonsterPos[k].transform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0, 360), 0);
                MonsterSetAngle[k] = UnityEngine.Random.Range(0, 360);
                // Scale is uniform, set by MonsterSize[k].
                MonsterObj[k].transform.localScale = new Vector3(1, 1, 1) * MonsterSize[k];
                MonsterShadowCircle[k].renderer.enabled = true;
                MonsterCollisionOn[k] = 0; MonsEyeSightCollisionOn[k] = 0; MonsBulletLaunch[k] = 0;
                MonsBulletCoolTime[k] = 0; AttackMonsterNo[k] = 0; MonsterRespornTime[k] = 0;
                { m=1;for(;m <= 4;m++){
                    MonsterbulletObj[k, m].collider.enabled = false;
                    MonsterbulletObj[k, m].renderer.enabled = false;
                } }
                FC_MonsterPositionSync(k);
            } }
        }else if(fnPlaceNo == 13){
            m = 0;
            { gY=1;for(;gY <= 6;gY++){ { gX=1;for(;gX <= 6;gX++){ if(MazeBlockData[gX, gY] != 99){ m++; } } } } }
            // TowerTrapMax holds the last index, so the loop makes TowerTrapMax+1 traps, between 1
            // and 10. For example, m 36 gives 9 + (1 or 2) = 10 or 11, clamped to 10, minus 1 = 9,
            // so 10 traps. m 8 with the lower roll gives 2 + 1 - 1 = 2, so 3 traps.
            TowerTrapMax = (System.Int32)Mathf.Clamp(m / 4 + UnityEngine.Random.Range(1, 3), 1, 10) - 1;
            { k=0;for(;k <= TowerTrapMax;k++){
                System.String fnTrapName = "floortrap" + FC_StringValueZero(k, 2);
                FC_FloorPlacementCell(2, out gX, out gY);
                // The trap is created with the hide option. GameObject.Find below looks it up by
                // its path under TowerMap/CreateFloor/FloorTraps, the parent passed to
                // FC_NestleObject just before.
                FC_LoadObjectCNXH("trap/floortrap", fnTrapName, gX * 200 + 100, 0, gY * 200 + 100, 0, 0, 0, "hide");
                FC_NestleObject(fnTrapName, "TowerMap/CreateFloor/FloorTraps");
                TowerTrapObj[k] = GameObject.Find("TowerMap/CreateFloor/FloorTraps/" + fnTrapName);
                // Sets local y to 0 and keeps x and z.
                TowerTrapObj[k].transform.localPosition = new Vector3(TowerTrapObj[k].transform.localPosition.x, 0, TowerTrapObj[k].transform.localPosition.z);
                TrapGridX[k] = gX;
                TrapGridY[k] = gY;
                // Int Range excludes its max, so speed is 2–4 and drop depth is -speed times
                // 10–20, giving -20 to -80. For example, speed 3 with roll 15 gives -45. The stop
                // count is 20–60.
                TrapMoveSpeed[k] = UnityEngine.Random.Range(2, 5);
                TrapDownYmax[k] = -TrapMoveSpeed[k] * UnityEngine.Random.Range(10, 21);
                TrapZeroStopCountMax[k] = UnityEngine.Random.Range(20, 61);
                TrapZeroStopCount[k] = 0;
                TrapMoveY[k] = 0;
                TowerTrapMoveFlug[k] = 0;
            } }
        }
    }
    //床（値1）のマスか
    public virtual  System.Boolean  FC_FloorPlacementWalkable( System.Int32 gX, System.Int32 gY ){
        // Cells outside 0–47 on either axis count as not walkable.
        if(gX < 0 || gX > 47 || gY < 0 || gY > 47){
            return false;
        }
        // The block index inverts the mirrored copy. For example, cell (10, 20) lies in block gx
        // 6-1 = 5 and sy 2+1 = 3.
        return TowerFloorGridObjData[gX, gY] == 1 && MazeBlockData[6 - gX / 8, gY / 8 + 1] != 99;
    }
    //スタートから fnDistance マス以上離れた空いている床を選び、fnPosX/fnPosYに記録する（見つからなければ距離を縮める）
    public virtual  void  FC_FloorPlacementCell( System.Int32 fnDistance, out System.Int32 gX, out System.Int32 gY ){
        // fnFree becomes the first slot still at -1. Slots fill in order, so every slot below it
        // holds a taken cell.
        System.Int32 fnFree = 0;
        System.Int32 fnTry = 0;
        System.Int32 p = default(System.Int32);
        System.Boolean fnUsed;
        while(fnPosX[fnFree] >= 0){ fnFree++; }
        while(true){
            // Range(0, 48) gives 0–47, covering the whole grid.
            gX = UnityEngine.Random.Range(0, 48);
            gY = UnityEngine.Random.Range(0, 48);
            fnTry++;
            // Every 300 draws the required distance halves by integer division: 8 becomes 4, 2, 1,
            // then 0 after 1200 draws, at which point any free walkable cell passes.
            if(fnTry % 300 == 0){ fnDistance /= 2; }
            if(!FC_FloorPlacementWalkable(gX, gY)){ continue; }
            fnUsed = false;
            { p=0;for(;p < fnFree;p++){ if(fnPosX[p] == gX && fnPosY[p] == gY){ fnUsed = true; } } }
            // The distance is only tested against slot 0, the start cell, and the test is skipped
            // for the very first placement, when fnFree is 0.
            if(fnUsed || (fnFree > 0 && FC_DistanceCalculation(gX, gY, fnPosX[0], fnPosY[0]) < fnDistance)){ continue; }
            // Recording the cell reserves it, so later calls skip it until fnPlaceNo 0 clears the
            // slots.
            fnPosX[fnFree] = gX;
            fnPosY[fnFree] = gY;
            return;
        }
    }
    //フロアアイテムを作って FloorItems に入れる
    public virtual  void  FC_FloorPlacementItem( System.String fnPrefab, System.String fnName ){
        System.Int32 gX;
        System.Int32 gY;
        // Items keep at least 3 cells from the start, and their yaw is a whole number from 0 to
        // 359.
        FC_FloorPlacementCell(3, out gX, out gY);
        FC_LoadObjectCNX(fnPrefab, fnName, gX * 200 + 100, 0, gY * 200 + 100, 0, UnityEngine.Random.Range(0, 360), 0);
        FC_NestleObject(fnName, "TowerMap/CreateFloor/FloorItems");
    }
    /// <summary>
    /// Reads LastPutBlockData for blocks 1–6 on both axes, so it shows the layouts chosen by the
    /// latest FC_TowerFloorObjectPut.
    /// </summary>
    public virtual  void  FC_TowerFloorMinimapSet(){
        System.Int32 fnBlock = default(System.Int32);
        System.Int32 y = default(System.Int32);
        System.Int32 x = default(System.Int32);
        { y=1;for(;y <= 6;y++){
            { x=1;for(;x <= 6;x++){
                fnBlock = LastPutBlockData[x, y];
                JS_Minimap.FC_Minimap(fnBlock, x, y);
            } }
        } }
    }
    /// <summary>
    /// Any command goes to the button image, but only show and hide set the label: show uses
    /// LanguageData[127] and hide uses empty text.
    /// </summary>
    public virtual  void  FC_TowerFloorGiveUpBtn( System.String fnCommand ){
        System.String fnObjName;
        fnObjName = "Canvas/TowerMap/TextBox/";
        FC_UIImageDisplay(fnCommand, fnObjName + "GiveUp");
        if(fnCommand == "show"){
            FC_UITextDisplay(fnCommand, fnObjName + "GiveUp/textGiveUp", LanguageData[127]);
        }else{
            if(fnCommand == "hide"){
                FC_UITextDisplay(fnCommand, fnObjName + "GiveUp/textGiveUp", string.Empty);
            }
        }
    }
    /// <summary>
    /// Forwards the same command to the button and its child Image so both change together.
    /// </summary>
    public virtual  void  FC_TowerFloorCameraAngleBtn( System.String fnCommand ){
        System.String fnObjName;
        fnObjName = "Canvas/TowerMap/TextBox/";
        FC_UIImageDisplay(fnCommand, fnObjName + "CameraAngleBtn");
        FC_UIImageDisplay(fnCommand, fnObjName + "CameraAngleBtn/Image");
    }
    /// <summary>
    /// Show and hide both toggle the five buttons and the floor number box. Show writes the floor
    /// label (LanguageData[10] plus NowFloor) and fixed texts; hide also blanks the pot texts and
    /// disables all five icons. Any other command only reaches the five buttons.
    /// </summary>
    public virtual  void  FC_TowerFloorItemUsePanel( System.String fnCommand ){
        System.String fnObjName;
        fnObjName = "Canvas/TowerMap/ItemUsePanel/";
        FC_UIImageDisplay(fnCommand, fnObjName + "GetKeyButton");
        FC_UIImageDisplay(fnCommand, fnObjName + "PotButtonS");
        FC_UIImageDisplay(fnCommand, fnObjName + "PotButtonM");
        FC_UIImageDisplay(fnCommand, fnObjName + "PotButtonL");
        FC_UIImageDisplay(fnCommand, fnObjName + "GetShardButton");
        if(fnCommand == "show"){
            FC_UIImageDisplay(fnCommand, "Canvas/TowerMap/TextBox/FloorNo");
            textNowFloorNo.text = LanguageData[10] + " " + NowFloor;
            textGetKey.text = "key";
            textGetShard.text = "shard";
        }else{
            if(fnCommand == "hide"){
                FC_UIImageDisplay(fnCommand, "Canvas/TowerMap/TextBox/FloorNo");
                textNowFloorNo.text=string.Empty;
                textGetKey.text=string.Empty;
                textGetShard.text=string.Empty;
                textPotS.text=string.Empty;
                textPotM.text=string.Empty;
                textPotL.text=string.Empty;
                FloorKeyIcon.enabled=false;
                ShardIcon.enabled=false;
                PortionSIcon.enabled=false;
                PortionMIcon.enabled=false;
                PortionLIcon.enabled=false;
            }
        }
    }
    /// <summary>
    /// Recomputes grid cells from world positions on each call and updates the player position
    /// text, the key hint and the door hint.
    /// </summary>
    public virtual  void  FC_TowerFloorCanvas(){
        System.String fnArrowX;
        System.String fnArrowY;
        // Floors the world position, then integer-divides by 200; for example, x 1530.7 becomes
        // 1530 and then cell 7, the inverse of index*200+100.
        PlayerGridX = UnityEngine.Mathf.FloorToInt(PlayerPos.transform.position.x);
        PlayerGridX /= 200;
        PlayerGridY = UnityEngine.Mathf.FloorToInt(PlayerPos.transform.position.z);
        PlayerGridY /= 200;
        textPlayerPos.text = "player grid\n" + "x" + PlayerGridX + ",y" + PlayerGridY;
        // The key hint updates only while HoldFloorItem[9] is 1, HoldFloorItem[1] is 0 and
        // FloorEndFlag is 0.
        if(HoldFloorItem[9] == 1 && HoldFloorItem[1] == 0 && FloorEndFlag == 0){
            FloorKeyGridX = UnityEngine.Mathf.FloorToInt(FloorKeyPos.transform.position.x);
            FloorKeyGridX /= 200;
            FloorKeyGridY = UnityEngine.Mathf.FloorToInt(FloorKeyPos.transform.position.z);
            FloorKeyGridY /= 200;
            // Within 2 cells the hint shows ☀. More than 2 cells higher in x shows ←, lower shows
            // →; higher in y shows ↓, lower shows ↑. For example, player (10, 10) and key (20, 9)
            // give "← ☀".
            if(FloorKeyGridX > PlayerGridX + 2){
                fnArrowX = "←";
            }else{
                if(FloorKeyGridX < PlayerGridX - 2){
                    fnArrowX = "→";
                }else{
                    fnArrowX = "☀";
                }
            }
            if(FloorKeyGridY > PlayerGridY + 2){
                fnArrowY = "↓";
            }else{
                if(FloorKeyGridY < PlayerGridY - 2){
                    fnArrowY = "↑";
                }else{
                    fnArrowY = "☀";
                }
            }
            // Japanese text gets no " pos" suffix after the label.
            if(AppLanguage == "jpn"){
                textCompass.text = LanguageData[75] + "\n" + fnArrowX + " " + fnArrowY;
            }else{
                textCompass.text = LanguageData[75] + " pos\n" + fnArrowX + " " + fnArrowY;
            }
        }
        // Recovers the door cell from its transform. This matches GoalDoorGridX/Y because
        // (g*200+100)/200 = g.
        DoorGridX = UnityEngine.Mathf.FloorToInt(GoalDoorMapChipPos.transform.position.x);
        DoorGridX /= 200;
        DoorGridY = UnityEngine.Mathf.FloorToInt(GoalDoorMapChipPos.transform.position.z);
        DoorGridY /= 200;
        // HoldFloorItem[12] is set only once: the first call with the door under 3 cells away (by
        // FC_DistanceCalculation) sets it to 1 and shows the bbDoor box. The door hint text starts
        // on the following call.
        if(HoldFloorItem[12] == 0){
            System.Int32 fnDoorDistance = default(System.Int32);
            fnDoorDistance = FC_DistanceCalculation(PlayerGridX, PlayerGridY, DoorGridX, DoorGridY);
            if(fnDoorDistance < 3){
                HoldFloorItem[12] = 1;
                FC_UIImageDisplay("show", "Canvas/TowerMap/TextBox/bbDoor");
                FC_UIImageDisplay("show", "Canvas/TowerMap/TextBox/bbDoor/bbDoorField");
            }
        }else{
            if(HoldFloorItem[12] == 1 && FloorEndFlag == 0){
                // Same arrow rule as the key hint, with a margin of 2 cells.
                if(DoorGridX > PlayerGridX + 2){
                    fnArrowX = "←";
                }else{
                    if(DoorGridX < PlayerGridX - 2){
                        fnArrowX = "→";
                    }else{
                        fnArrowX = "☀";
                    }
                }
                if(DoorGridY > PlayerGridY + 2){
                    fnArrowY = "↓";
                }else{
                    if(DoorGridY < PlayerGridY - 2){
                        fnArrowY = "↑";
                    }else{
                        fnArrowY = "☀";
                    }
                }
                if(AppLanguage == "jpn"){
                    textDoor.text = LanguageData[125] + "\n" + fnArrowX + " " + fnArrowY;
                }else{
                    textDoor.text = LanguageData[125] + " pos\n" + fnArrowX + " " + fnArrowY;
                }
            }
        }
    }
    /// <summary>
    /// blackshow and show both move the panel to local y 0 and set SBLP_LoadPanelShow to 1;
    /// blackshow hides the paste image and text, while show uses fnLoadText. hide moves the panel
    /// to y -500 and clears everything, and other commands change nothing.
    /// </summary>
    public virtual  void  FC_SetLoadPanel( System.String command, System.String fnLoadText ){
        if(command == "blackshow"){
            // Only localPosition y changes; x and z are kept.
            SBLP_LoadPanelTransform.localPosition = new Vector3(SBLP_LoadPanelTransform.localPosition.x,0,SBLP_LoadPanelTransform.localPosition.z);
            SBLP_LoadPanelShow=1;
            SBLP_LoadPanelImage.enabled=true;
            SBLP_PasteImage.enabled=false;
            SBLP_LoadText.text= string.Empty;
        }else{
            if(command == "show"){
                SBLP_LoadPanelTransform.localPosition = new Vector3(SBLP_LoadPanelTransform.localPosition.x,0,SBLP_LoadPanelTransform.localPosition.z);
                SBLP_LoadPanelShow=1;
                SBLP_LoadPanelImage.enabled=true;
                SBLP_PasteImage.enabled=true;
                SBLP_LoadText.text= fnLoadText;
            }else{
                if(command == "hide"){
                    SBLP_LoadPanelTransform.localPosition = new Vector3(SBLP_LoadPanelTransform.localPosition.x,-500,SBLP_LoadPanelTransform.localPosition.z);
                    SBLP_LoadPanelShow=0;
                    SBLP_LoadPanelImage.enabled=false;
                    SBLP_PasteImage.enabled=false;
                    SBLP_LoadText.text= string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// show moves the panel to local y 0, enables its four images and sets both texts. hide moves
    /// it to y -500, disables the images and blanks the texts. Other commands do nothing.
    /// </summary>
    public virtual  void  FC_SetBonusPanel( System.String command, System.String fnTitleText, System.String fnItemText ){
        if(command == "show"){
            SBBP_BonusPanelTransform.localPosition = new Vector3(SBBP_BonusPanelTransform.localPosition.x,0,SBBP_BonusPanelTransform.localPosition.z);
            SBBP_BonusPanelShow=1;
            SBBP_BonusPanelImage.enabled=true;
            SBBP_PasteBonusImage.enabled=true;
            SBBP_BackTitleImage.enabled=true;
            SBBP_BackPanelImage.enabled=true;
            SBBP_BonusTitleText.text= fnTitleText;
            SBBP_BonusItemText.text= fnItemText;
        }else{
            if(command == "hide"){
                SBBP_BonusPanelTransform.localPosition = new Vector3(SBBP_BonusPanelTransform.localPosition.x,-500,SBBP_BonusPanelTransform.localPosition.z);
                SBBP_BonusPanelShow=0;
                SBBP_BonusPanelImage.enabled=false;
                SBBP_PasteBonusImage.enabled=false;
                SBBP_BackTitleImage.enabled=false;
                SBBP_BackPanelImage.enabled=false;
                SBBP_BonusTitleText.text= string.Empty;
                SBBP_BonusItemText.text= string.Empty;
            }
        }
    }
}
