using UnityEngine;

public class XiangQianItem : MonoBehaviour
{
}
