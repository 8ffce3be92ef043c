/*
 * Combines two enemy attributes into one: on activation it builds both through the id-keyed
 * factory table and activates them on the same enemy.
 */
using LitJson;


public class DoubleEnemyAttributeEA: EnemyAttribute {

	int _id1,_id2;
	public DoubleEnemyAttributeEA(int id1,int id2)
	{
		_id1=id1;
		_id2=id2;
	}
	public override void Activate(EnemyInstance enemyInstance)
	{
		// Each id is looked up in initEnemyAttribute and its factory is called, so each activation
		// gets a new attribute object.
		EnemyAttribute.initEnemyAttribute[_id1]().Activate(enemyInstance);
		EnemyAttribute.initEnemyAttribute[_id2]().Activate(enemyInstance);
	}

	public void DeActivate(EnemyInstance enemyInstance = null){
	}

}
