-- advAboCom: the mobile devices (IdDispositivo, push Token) registered by operators (EsOperador, CodigoUsuario = CodOpe) or by users of a company (NumEmpresa).
CREATE TABLE [dbo].[Dispositivo] (
    [IdDispositivo] nvarchar(255) NOT NULL,
    [CodigoUsuario] int NOT NULL,
    [Token] nvarchar(max) NULL,
    [Creado] datetime NOT NULL,
    [Modificado] datetime NULL,
    [EsOperador] bit NOT NULL DEFAULT ((0)),
    [Tipo] int NOT NULL DEFAULT ((0)),
    [NumEmpresa] int NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_Dispositivo] PRIMARY KEY CLUSTERED ([IdDispositivo] ASC)
)
GO
