-- advAboCom: the menu items (elemento) placed on each of an operator's desktops (escritorios.idEscritorio), by section and order.
CREATE TABLE [dbo].[menuseccion] (
    [idEscritorio] int NOT NULL,
    [seccion] int NOT NULL,
    [orden] int NOT NULL,
    [elemento] nvarchar(255) NULL
)
GO
