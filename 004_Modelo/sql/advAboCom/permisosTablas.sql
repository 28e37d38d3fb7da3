-- advAboCom: an operator's permission (codPermiso) on the tabs of one client table kind (tipotabla), granted or denied (valor); id is the identity.
CREATE TABLE [dbo].[permisosTablas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codPermiso] int NOT NULL,
    [codOpe] int NOT NULL,
    [tipotabla] int NOT NULL,
    [valor] bit NOT NULL,
    CONSTRAINT [PK_permisosTablas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
