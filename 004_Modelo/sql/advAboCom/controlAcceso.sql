-- advAboCom: each entry into and exit from an application by an operator (tipo: apertura or cierre).
CREATE TABLE [dbo].[controlAcceso] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codope] int NULL,
    [aplicacion] nvarchar(100) NULL,
    [tipo] int NULL,
    [fecha] datetime NULL,
    CONSTRAINT [PK_controlAcceso] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
