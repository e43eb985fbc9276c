                /*
                 * Each Start adds 5000 to CoinController.coinCount. The other methods load the
                 * Shop, Menu or Main scene by name, and Carrer shows the Loading object first.
                 */
                using UnityEngine;
                using UnityEngine.UI;

                public class Scence : MonoBehaviour
                {
                    public GameObject Loading;

                    public void Start()
                    {
                        CoinController.coinCount += 5000;
                    }

                    public void Shop()
                    {
                        Application.LoadLevel("Shop");
                    }

                    public void Menu()
                    {
                        Application.LoadLevel("Menu");
                    }

                    public void Carrer()
                    {
                        Loading.SetActive(true);
                        Application.LoadLevel("Main");
                    }
}
