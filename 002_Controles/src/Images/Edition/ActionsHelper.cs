/*
 * Keeps a list of image edits that can be undone and redone, and replays it onto a bitmap in two
 * passes. Apply first walks the list for geometric edits. Consecutive edits of the same kind
 * (rotations, horizontal flips or vertical flips) are gathered in the private fields, and the
 * group is applied through AplicarTipo when the kind changes, when a crop arrives or when the list
 * ends. A second walk folds the color edits into one 5x5 color matrix that is applied in a single
 * call, and gamma is applied after it. Changes to the list are re-raised as this object's
 * ListChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.Images.Auxiliar;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Helper class for actions in the picture box.
    /// </summary>
    public class ActionsHelper
    {
        #region Private enums

        /// <summary>
        /// Only one action can be applied each time,
        /// this enum indicated the active action.
        /// </summary>
        private enum TipoAccion
        {
            Ninguna,
            Rotar,
            EjeHorizontal,
            EjeVertical,
            Cortar
        }

        /// <summary>
        /// Forma de la imagen aplicada
        /// </summary>
        private enum FormaColor
        {
            Ninguna,
            Gris,
            Sepia,
            Negative
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Kind of geometric edit now being gathered; while it is Ninguna nothing is pending and
        /// AplicarTipo returns without work.
        /// </summary>
        private TipoAccion _curTipo = TipoAccion.Ninguna;
        /// <summary>
        /// Net quarter turns: a right turn adds one and a left turn subtracts one, so only the
        /// value modulo 4 matters in GetRotateFlipType.
        /// </summary>
        private int _rotar = 0;
        /// <summary>
        /// Flip flags are toggled once per edit, so an even run of the same flip leaves the flag
        /// false and nothing is applied.
        /// </summary>
        private bool _ejeHorz = false;
        private bool _ejeVert = false;
        /// <summary>
        /// Crop rectangle, already scaled by escala in AjustarDimensiones.
        /// </summary>
        private Rectangle _cortar = Rectangle.Empty;

        private ActionsList actions = new ActionsList();

        #endregion

        #region Events

        public event EventHandler ListChanged;

        #endregion
        
        #region Constructor

        public ActionsHelper()
        {
            // Puts the gathering state into its starting values before any Apply.
            Clear();
            // Subscribes to the list so that its changes reach this helper's subscribers through
            // actions_ListChanged.
            actions.ListChanged += actions_ListChanged;
        }

        #endregion

        #region Properties

        public bool HasChanges
        {
            get { return (actions.Count > 0); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Add action item to list.
        /// </summary>
        /// <param name="actionItem"></param>
        public void addAction(ActionItem actionItem)
        {
            actions.Add(actionItem);
        }

        /// <summary>
        /// Undo last action
        /// </summary>
        public void undoAction()
        {
            actions.RemoveLast();
        }

        /// <summary>
        /// Redo last action
        /// </summary>
        public void redoAction()
        {
            // Redo goes through addAction, the same path as a new edit.
            if (actions.ContainsRedo)
                addAction(actions.RedoItem);
        }

        /// <summary>
        /// Apply all pending actions (changes) on the image.
        /// </summary>
        /// <param name="image">Image of the picturebox.</param>
        /// <param name="escala">Relacion del tamaño de recorte respecto a la imagen</param>
        public void Apply(ref Bitmap image, float escala)
        {
            // With no actions the image is left untouched and the cursor is not changed.
            if (actions.Count == 0)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // Geometric edits run first because they can replace the bitmap through the ref
            // parameter, so the color pass works on the final bitmap.
            AjustarDimensiones(ref image, escala);
            AjustaColores(image);

            Cursor.Current = Cursors.Default;
        }

        public void clearActions()
        {
            actions.Clear();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Procesa todas las acciones
        /// </summary>
        /// <param name="imagen"></param>
        void AjustaColores(Bitmap imagen)
        {
            int brillo = 0;
            int contraste = 0;
            int saturacion = 0;
            int gamma = 0;
            FormaColor forma = FormaColor.Ninguna;

            // Each match overwrites its local, so only the last value of each adjustment counts:
            // brightness 10 then brightness 30 gives 30, not 40. Likewise the last of gray, sepia
            // or negative wins.
            for (int i = 0; i < actions.Count; i++)
            {
                ActionItem item = (ActionItem)actions.GetAt(i);

                switch (item.Action)
                {
                    case ImageAction.Brightness:
                        brillo = item.Percentage;
                        break;
                    case ImageAction.Contrast:
                        contraste = item.Percentage;
                        break;
                    case ImageAction.Saturation:
                        saturacion = item.Percentage;
                        break;
                    case ImageAction.Gamma:
                        gamma = item.Percentage;
                        break;
                    case ImageAction.Gris:
                        forma = FormaColor.Gris;
                        break;
                    case ImageAction.Sepia:
                        forma = FormaColor.Sepia;
                        break;
                    case ImageAction.Negative:
                        forma = FormaColor.Negative;
                        break;
                }
            }

            // Gamma is left out of this test because it is applied by its own call below.
            if (forma != FormaColor.Ninguna || contraste != 0 || brillo != 0 || saturacion != 0)
            {
                // Identity matrix, so each combination below starts from an unchanged image.
                float[][] matrix = { new float[] {1, 0, 0, 0, 0},
                                     new float[] {0, 1, 0, 0, 0},
                                     new float[] {0, 0, 1, 0, 0},
                                     new float[] {0, 0, 0, 1, 0},
                                     new float[] {0, 0, 0, 0, 1}
                                   };

                // Matrices are combined in a fixed order (color form, then contrast, brightness
                // and saturation), whatever order the edits had in the list.
                if (forma == FormaColor.Gris)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetGrayscaleMatrix());
                }
                if (forma == FormaColor.Sepia)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetSepiaMatrix());
                }
                if (forma == FormaColor.Negative)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetNegativeMatrix());
                }

                if (contraste != 0)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetContrastMatrix(contraste));
                }

                if (brillo != 0)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetBrightnessMatrix(brillo));
                }

                if (saturacion != 0)
                {
                    matrix = ImageHelper.CombineMatrix(matrix, ImageHelper.GetSaturationMatrix(saturacion));
                }

                // All matrix adjustments reach the pixels in this one call.
                ImageHelper.AdjustUsingCustomMatrix(imagen, matrix);
            }

            // Gamma runs after the matrix, on pixels the matrix has already changed.
            if (gamma != 0)
            {
                ImageHelper.AdjustGamma(imagen, gamma);
            }
        }

        /// <summary>
        /// Procesa las acciones que modifican las dimensiones de la imagen
        /// </summary>
        /// <param name="imagen"></param>
        /// <param name="escala">Relacion del tamaño de recorte respecto a la imagen</param>
        void AjustarDimensiones(ref Bitmap imagen, float escala)
        {
            // Example: right, right, horizontal flip, left. The two rights leave _rotar at 2. The
            // flip applies Rotate180 and starts a flip group. The left applies that flip and
            // starts a rotation with _rotar at -1. The final AplicarTipo then applies Rotate270.
            for (int i = 0; i < actions.Count; i++)
            {
                ActionItem item = (ActionItem)actions.GetAt(i);

                switch (item.Action)
                {
                    case ImageAction.EjeHorizontal:
                        VerificaTipoActual(ref imagen, TipoAccion.EjeHorizontal);
                        _ejeHorz = !_ejeHorz;
                        break;
                    case ImageAction.EjeVertical:
                        VerificaTipoActual(ref imagen, TipoAccion.EjeVertical);
                        _ejeVert = !_ejeVert;
                        break;
                    case ImageAction.RotarIzquierda:
                        VerificaTipoActual(ref imagen, TipoAccion.Rotar);
                        _rotar--;
                        break;
                    case ImageAction.RotarDerecha:
                        VerificaTipoActual(ref imagen, TipoAccion.Rotar);
                        _rotar++;
                        break;
                    case ImageAction.Cortar:
                        // Crops are never merged: the pending group is applied first, and a later
                        // crop likewise applies this one before replacing _cortar.
                        AplicarTipo(ref imagen);
                        _curTipo = TipoAccion.Cortar;
                        _cortar = item.Bounds;
                        // Converts the bounds to image pixels: bounds (10, 20, 100, 50) with
                        // escala 2 become (20, 40, 200, 100). Values are rounded to the nearest
                        // integer, and with escala 0 or less the bounds are used as given.
                        if (escala > 0)
                        {
                            _cortar.X = Convert.ToInt32(_cortar.X * escala);
                            _cortar.Y = Convert.ToInt32(_cortar.Y * escala);
                            _cortar.Width = Convert.ToInt32(_cortar.Width * escala);
                            _cortar.Height = Convert.ToInt32(_cortar.Height * escala);
                        }
                        break;
                }
            }

            // Applies the last pending group; its Clear leaves the fields reset for the next
            // Apply.
            AplicarTipo(ref imagen);
        }

        /// <summary>
        /// En caso de que el tipo nuevo es diferente al actual
        /// se aplica el tipo actual y se valida el tipo nuevo.
        /// </summary>
        /// <param name="imagen"></param>
        /// <param name="tipo"></param>
        void VerificaTipoActual(ref Bitmap imagen, TipoAccion tipo)
        {
            // The same kind keeps gathering; a new kind first applies what is pending (AplicarTipo
            // then resets through Clear) and then starts its own group.
            if (_curTipo != tipo)
            {
                AplicarTipo(ref imagen);
                _curTipo = tipo;
            }
        }

        /// <summary>
        /// Ejecuta la accion configurada.
        /// </summary>
        /// <param name="imagen"></param>
        void AplicarTipo(ref Bitmap imagen)
        {
            if( _curTipo == TipoAccion.Ninguna )
                return;

            Bitmap newbm = null;
            try
            {
                switch (_curTipo)
                {
                    case TipoAccion.Rotar:
                        RotateFlipType rotateType = GetRotateFlipType();
                        // A net of zero turns, such as left then right, makes no copy at all.
                        if (rotateType != RotateFlipType.RotateNoneFlipNone)
                        {
                            // Rotates a copy, disposes the caller's bitmap and hands back another
                            // copy of the rotated one. The ref parameter then points at a new
                            // bitmap, and newbm is disposed in finally.
                            newbm = new Bitmap(imagen);
                            ImageHelper.Rotate(newbm, rotateType);
                            imagen.Dispose();
                            imagen = new Bitmap(newbm);
                        }
                        break;
                    case TipoAccion.Cortar:
                        // The original is disposed and replaced by a copy of the cropped result.
                        // The cropped bitmap itself is disposed in finally.
                        newbm = ImageHelper.Crop(imagen, _cortar);
                        imagen.Dispose();
                        imagen = new Bitmap(newbm);
                        break;
                    case TipoAccion.EjeHorizontal:
                        if (_ejeHorz)
                        {
                            // Flips work on the bitmap passed in; no new bitmap is made here.
                            ImageHelper.Rotate(imagen, RotateFlipType.RotateNoneFlipX);
                        }
                        break;
                    case TipoAccion.EjeVertical:
                        if (_ejeVert)
                        {
                            // A 180-degree turn plus a horizontal mirror is the same as mirroring
                            // top to bottom, which gives the vertical flip.
                            ImageHelper.Rotate(imagen, RotateFlipType.Rotate180FlipX);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (newbm != null)
                    newbm.Dispose();
            }

            // The state is reset after every flush, even when a rotation netted to zero.
            Clear();
        }

        /// <summary>
        /// Validaciones del tipo de accion de rotacion.
        /// </summary>
        /// <returns></returns>
        RotateFlipType GetRotateFlipType()
        {
            // The C# % operator keeps the sign of the dividend, so -1 % 4 is -1. Adding 4 gives 3,
            // which is Rotate270, the same as one left turn. _rotar 5 gives 1, which is Rotate90.
            int _realrotate = _rotar % 4;
            if (_realrotate < 0)
            {
                _realrotate += 4;
            }

            switch (_realrotate)
            {
                case 0:
                    return RotateFlipType.RotateNoneFlipNone; 
                case 1:
                    return RotateFlipType.Rotate90FlipNone;
                case 2:
                    return RotateFlipType.Rotate180FlipNone;
                case 3:
                    return RotateFlipType.Rotate270FlipNone;
                default:
                    return RotateFlipType.RotateNoneFlipNone; 
            }
        }
        
        /// <summary>
        /// Limpia la configuracion del tipo de accion.
        /// </summary>
        void Clear()
        {
            _curTipo = TipoAccion.Ninguna;
            _rotar = 0;
            _ejeHorz = false;
            _ejeVert = false;
            _cortar = Rectangle.Empty;
        }

        #endregion


        void actions_ListChanged(object sender, EventArgs e)
        {
            // Re-raised with this helper as sender, so subscribers never see the internal list.
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }

    }
}
