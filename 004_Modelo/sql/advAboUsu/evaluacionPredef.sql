-- advAboUsu: the predefined assessments (sdescripcion) offered for students; id is the identity.
CREATE TABLE [dbo].[evaluacionPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_evaluacionPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
