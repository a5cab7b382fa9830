using UnityEngine;

/// <summary>
/// Sets enemy speed and next target when an enemy passes through. The route branches by drawing at
/// random from possibleWaypoints.
/// </summary>
public class DirectionalWaypoint : MonoBehaviour {

    //Waypoint inicial.
    public static DirectionalWaypoint start = null;

    //Lista de possíveis waypoints, não necessariamente contíguos.
    //Parte da mágica da suavidade está aqui.
    public DirectionalWaypoint[] possibleWaypoints;
	protected DirectionalWaypoint next = null;
    public bool isStart = false;

    //Controle da velocidade.
    protected int minVel = 25;
    protected int maxVel = 30;

    public int minVelEasy = 15;
    public int maxVelEasy = 20;

    public int minVelMedium = 20;
    public int maxVelMedium = 25;

    public int minVelHard = 25;
    public int maxVelHard = 30;

    public int minVelVeryHard = 30;
    public int maxVelVeryHard = 30;

    void Awake () 
    {
        if (isStart) 
        {
            // If more than one waypoint has isStart set, the last one to run Awake becomes start.
            start = this;
        } //fim do if inicializará
	} //fim do metodo awake

    void Start () 
    {
	    // The collider must be a trigger so that passing enemies fire OnTriggerEnter instead of
	    // colliding.
	    collider.isTrigger = true;
	} //fim do metodo start

    //Esse método será encarregado de definir velocidade e próximo waypoint para o inimigo.
    void OnTriggerEnter (Collider intruder) 
    {
        if (intruder.gameObject.CompareTag("Enemy"))
        {
            // Every object tagged Enemy needs a carIA2, since the result is used without a check.
            carIA2 sc = intruder.gameObject.GetComponent<carIA2>();

            // The int overload of Random.Range excludes the upper bound, so r is a valid index.
            // possibleWaypoints needs at least one entry.
            int r = Random.Range(0, possibleWaypoints.Length);


            //configura as velocidades max e mim de acordo com a dificuldade escolhida.
            if (sc.easy || sc.veryEasy) {
                // minVel and maxVel are fields, so an enemy with no difficulty flag set reuses the
                // range left by the previous enemy.
                minVel = minVelEasy;
                maxVel = maxVelEasy;
            } else if (sc.medium){
                minVel = minVelMedium;
                maxVel = maxVelMedium;
            } else if (sc.hard){
                minVel = minVelHard;
                maxVel = maxVelHard;
            } else if (sc.veryHard) {
                minVel = minVelVeryHard;
                maxVel = maxVelVeryHard;
            }

            // gera a velocidade e configura o próximo waypoint
            int v = Random.Range(minVel, maxVel + 1);
            sc.velNextWay = v;
            next = possibleWaypoints[r];
            sc.activeWaypoint = next;
        } //fim do if do ontriggerenter
    } //fim do metodo ontriggerenter

    void OnDrawGizmos () 
    {
        //DrawIcon é um método para facilitar a visualização do waypoint no editor
        Gizmos.DrawIcon (transform.position, "Waypoint2.tif");
    } //fim do metodo ondrawgizmos
    
	void OnDrawGizmosSelected () 
    {
	    // next is only set once an enemy has passed, and it shows the last choice made.
	    if (next) 
        {
	        Gizmos.color = Color.blue;
	        Gizmos.DrawLine (transform.position, next.transform.position);
	    } //fim do if
	} //fim do metodo ondrawgizmosselected
} //fim da classe DirectionalWaypoint
