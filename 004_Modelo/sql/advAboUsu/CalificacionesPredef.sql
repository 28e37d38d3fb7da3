-- advAboUsu: the predefined grades of student evaluations, each a description for the marks from notaInicio to notaFin; id is the identity.
CREATE TABLE [dbo].[CalificacionesPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    [fnota] decimal(18, 4) NULL,
    [notaInicio] decimal(18, 4) NULL,
    [notaFin] decimal(18, 4) NULL,
    CONSTRAINT [PK_CalificacionesPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
