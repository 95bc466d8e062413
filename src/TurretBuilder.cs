using UnityEngine;

public class TurretBuilder : GUI3DClickedItem {
    public GameObject turretExample;
    private LevelMatrix levelMatrix;
    private bool isBuilding;

	// Use this for initialization
	void Start () {
	    levelMatrix = gameObject.GetComponent<LevelMatrix>();
        turretExample.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	    // The preview exists only while Q is held. Releasing Q hides it without building.
	    if (Input.GetKeyDown(KeyCode.Q))  //нажатие на Q включает режим постройки турели
	    {
	        isBuilding = true;
            turretExample.SetActive(true);
	    }

        if (Input.GetKeyUp(KeyCode.Q))  //отжатие отменяет действие
        {
            isBuilding = false;
            turretExample.SetActive(false);
        }
 	}

    public override void MoveOn(Touch touch, Vector3 point)
    {
        if (isBuilding)
        {
            var cell = levelMatrix.GetCell(point);  //Переводим координаты нажатия в клетки
            // Outside matrixZone the preview stays where it last was.
            if (cell == null)
                return;
            var rect = levelMatrix.GetCellRect(cell); //получаем геометрию клетки

            // Snaps the preview to the cell corner. The rect's y holds world Z.
            point.x = rect.xMin; //выравниваем клетку в матрице клеток
            point.z = rect.yMin;

            turretExample.transform.position = point; //ставим турель на место
        }
    }

    public override void Click(Touch touch, Vector3 point) //нажатие кнопок
    {
        if (isBuilding)
        {
            // A click ends building mode even while Q is still held.
            isBuilding = false;
            // The copy is cloned from the visible preview, so it keeps the snapped position. The
            // preview is then hidden.
            var turret = Instantiate(turretExample);
            turretExample.SetActive(false);
            turret.SetActive(true);
        }
    }
}
