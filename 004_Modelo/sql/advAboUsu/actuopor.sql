-- advAboUsu: the predefined concepts of opportunities, per list (Campo) and tab (Indice), in Orden.
CREATE TABLE [dbo].[actuopor] (
    [Indice] int NULL,
    [Orden] int NULL,
    [Campo] int NULL,
    [Descripcion] nvarchar(255) NULL
)
GO
