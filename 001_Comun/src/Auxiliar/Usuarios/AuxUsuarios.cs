/*
 * Fills a user combo box and a parallel list of user codes for one instance and company, then
 * selects the given user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Auxiliar.Usuarios
{
    using static Modelo.Factorias.Servicios;
    public class AuxUsuarios
    {
        public static void RellenarListaUsuarios(string instancia, int numEmpresa, ComboBox txtusuario, List<int> usuarios, int subusu)
        {
            List<subusu> listaUsuarios = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);

            // The first entry added is DESPACHO with code 0, and index 0 is also selected when
            // subusu is not in the list.
            txtusuario.Items.Add("DESPACHO");
            usuarios.Add(0);

            foreach (subusu u in listaUsuarios)
            {
                txtusuario.Items.Add(u.nombre);
                usuarios.Add(u.icodsubusu);
            }

            int Item = usuarios.IndexOf(subusu);
            txtusuario.SelectedIndex = (Item == -1) ? 0 : Item;
        }
    }
}
